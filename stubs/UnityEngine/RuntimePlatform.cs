// Stand-in for Unity's RuntimePlatform (UnityEngine): the platform the game runs on (Unity's values).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13
    }
}
