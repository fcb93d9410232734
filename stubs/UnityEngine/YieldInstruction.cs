// Stand-in for Unity's YieldInstruction (UnityEngine): the base of what a coroutine waits on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
