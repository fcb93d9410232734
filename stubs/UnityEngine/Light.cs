// Stand-in for Unity's Light (UnityEngine): a placeholder light; nothing is lit.
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}
