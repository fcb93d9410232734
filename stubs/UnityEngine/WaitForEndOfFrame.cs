// Stand-in for Unity's WaitForEndOfFrame (UnityEngine): resumes at the end of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
