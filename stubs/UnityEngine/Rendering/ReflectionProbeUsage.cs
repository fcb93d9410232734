// Stand-in for Unity's ReflectionProbeUsage (UnityEngine.Rendering): how a renderer uses reflection probes.
namespace UnityEngine.Rendering
{
    public enum ReflectionProbeUsage
    {
        Off = 0,
        BlendProbes = 1
    }
}
