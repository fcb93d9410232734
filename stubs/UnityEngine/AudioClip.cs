// Stand-in for Unity's AudioClip (UnityEngine): a placeholder sound, known by its name; holds no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
