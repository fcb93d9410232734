// Stand-in for Unity's LightProbeUsage (UnityEngine.Rendering): how a renderer uses light probes.
namespace UnityEngine.Rendering
{
    public enum LightProbeUsage
    {
        Off = 0,
        BlendProbes = 1
    }
}
