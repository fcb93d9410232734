// Stand-in for Unity's Texture (UnityEngine): a placeholder image, known by its name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
