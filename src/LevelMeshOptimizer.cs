/*
 * Applies per-quality shadow settings to the level's mesh renderers once at Start, then removes
 * itself. Quality levels 0 to 5 all turn shadow casting off while keeping shadow receiving and
 * decorations; any other level leaves the renderers unchanged.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class LevelMeshOptimizer : MonoBehaviour
{
    public MeshRenderer[] meshRenders;
    public MeshRenderer[] decorations;

    // Use this for initialization
    void Start()
    {
        Optimize();
        // Destroys only this component; the GameObject and its renderers remain.
        Destroy(this); // self-destroy
    }

    void Optimize()
    {
        switch (QualitySettings.GetQualityLevel())
        {
            case 0:
                OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
                break;
            case 1:
                OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
                break;
            case 2:
                OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
                break;
            case 3:
                OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
                break;
            case 4:
                OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
                break;
            case 5:
                OptimizeMeshRenderer(ShadowCastingMode.Off, true, true);
                break;
        }
    }

    void OptimizeMeshRenderer(ShadowCastingMode _shadowCastingMode, bool _receiveShadows, bool _hasDecoration)
    {
        // Null arrays and null entries are skipped, so partly filled inspector lists are
        // tolerated.
        if (meshRenders != null && meshRenders.Length > 0)
        {
            foreach (MeshRenderer mr in meshRenders)
            {
                if (mr != null)
                {
                    mr.shadowCastingMode = _shadowCastingMode;
                    mr.receiveShadows = _receiveShadows;
                }
            }
        }

        // Decorations are disabled only when a call passes false for _hasDecoration.
        if (!_hasDecoration)
        {
            foreach (MeshRenderer mr in decorations)
            {
                if (mr != null)
                {
                    mr.enabled = false;
                }
            }
        }
    }
}
