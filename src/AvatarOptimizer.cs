/*
 * Adjusts an avatar's shadow settings once to match the current quality level, then removes
 * itself. On Start it picks a mode, applies it to each listed mesh and skinned mesh, and toggles
 * the shadow box object.
 */
using UnityEngine;


public class AvatarOptimizer : MonoBehaviour {
    public MeshRenderer[] avatarElements;
    public SkinnedMeshRenderer[] skinnedElements;

    public GameObject shadowBox;

    void Start() {
        Optimize();
        // Destroy(this) removes only this component; the renderer settings it applied stay in
        // place.
        Destroy(this);
    }

    void Optimize() {
        int curQualityLevel = QualitySettings.GetQualityLevel();
        // Levels 0 and 1 turn shadows off and show the shadow box instead. Level 2 casts but does
        // not receive shadows. Levels 3 to 5 cast and receive. Any other level leaves the
        // renderers untouched.
        switch (curQualityLevel) {
            case 0:
                OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode.Off, false, true);
                break;
            case 1:
                OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode.Off, false, true);
                break;
            case 2:
                OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode.On, false, false);
                break;
            case 3:
                OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode.On, true, false);
                break;
            case 4:
                OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode.On, true, false);
                break;
            case 5:
                OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode.On, true, false);
                break;
        }
    }

    void OptimizeMeshRenderer(UnityEngine.Rendering.ShadowCastingMode _shadowCastingMode, bool _receiveShadows, bool _shadowBox) {
        for (int i = 0; i < avatarElements.Length; i++ ) {
            avatarElements[i].shadowCastingMode = _shadowCastingMode;
            avatarElements[i].receiveShadows = _receiveShadows;
        }

        for (int i = 0; i < skinnedElements.Length; i++) {
            skinnedElements[i].shadowCastingMode = _shadowCastingMode;
            skinnedElements[i].receiveShadows = _receiveShadows;
        }

        if (shadowBox != null) {
            shadowBox.SetActive(_shadowBox);
        }
        else {
            Debug.LogWarning("shadow box not found");
        }
    }
}
