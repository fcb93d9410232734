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

        Material _sharedMaterial;
        bool _ownsMaterial;

        public Material sharedMaterial
        {
            get { return _sharedMaterial; }
            set { _sharedMaterial = value; _ownsMaterial = false; }
        }

        /// <summary>As in Unity, reading gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (_sharedMaterial != null && !_ownsMaterial)
                {
                    _sharedMaterial = new Material(_sharedMaterial) { name = _sharedMaterial.name + " (Instance)" };
                    _ownsMaterial = true;
                }
                return _sharedMaterial;
            }
            set { sharedMaterial = value; }
        }
    }
}
