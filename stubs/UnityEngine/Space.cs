// Stand-in for Unity's Space (UnityEngine): world or local coordinates for Transform calls.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
