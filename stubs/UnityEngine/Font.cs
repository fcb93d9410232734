// Stand-in for Unity's Font (UnityEngine): a placeholder font, known by its name.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}
