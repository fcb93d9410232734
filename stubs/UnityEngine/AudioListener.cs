// Stand-in for Unity's AudioListener (UnityEngine): keeps the global pause flag; nothing is heard.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static bool pause;
    }
}
