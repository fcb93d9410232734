// Stand-in for Unity's Renderer (UnityEngine): keeps its material and settings; nothing is drawn.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;
        public LightProbeUsage lightProbeUsage = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;
        public string sortingLayerName = "Default";

        public Material sharedMaterial { get; set; }

        /// <summary>
        /// Write-only here, just setting sharedMaterial; Unity's getter also returns a per-renderer
        /// copy of the material.
        /// </summary>
        public Material material
        {
            set { sharedMaterial = value; }
        }
    }
}
