// Stand-in for Unity's Sprite (UnityEngine): a placeholder image, known by its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
