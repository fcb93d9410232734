/*
 * Picks the coin's material from the current quality level once at startup, then removes itself;
 * shadows are turned off at every level.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class CoinOptimizer : MonoBehaviour
{
    public MeshRenderer coin;

    public Material materialHigh;
    public Material materialLow;

    void Start()
    {     
            // Levels 0 to 2 get materialLow and levels 3 to 5 get materialHigh; any other index
            // matches no case, changes nothing and still reaches Destroy.
            switch (QualitySettings.GetQualityLevel())
            {
                case 0:
                    OptimizeFastest();
                    break;
                case 1:
                    OptimizeFast();
                    break;
                case 2:
                    OptimizeSimple();
                    break;
                case 3:
                    OptimizeGood();
                    break;
                case 4:
                    OptimizeBeautiful();
                    break;
                case 5:
                    OptimizeFantastic();
                    break;

            }

        // Destroy(this) removes only this component, so the coin and the renderer settings just
        // applied stay in place.
        Destroy(this);
    }

    private void OptimizeFastest()
    {
        // Levels 0 to 2 share these exact settings.
        coin.material = materialLow;
        coin.shadowCastingMode = ShadowCastingMode.Off;
        coin.receiveShadows = false;
    }

    private void OptimizeFast()
    {
        coin.material = materialLow;
        coin.shadowCastingMode = ShadowCastingMode.Off;
        coin.receiveShadows = false;
    }

    private void OptimizeSimple()
    {
        coin.material = materialLow;
        coin.shadowCastingMode = ShadowCastingMode.Off;
        coin.receiveShadows = false;
    }

    /// <summary>
    /// From here up the coin uses materialHigh, but shadow casting and receiving stay off as in the
    /// lower levels.
    /// </summary>
    private void OptimizeGood()
    {
        coin.material = materialHigh;
        coin.shadowCastingMode = ShadowCastingMode.Off;
        coin.receiveShadows = false;
    }

    private void OptimizeBeautiful()
    {
        coin.material = materialHigh;
        coin.shadowCastingMode = ShadowCastingMode.Off;
        coin.receiveShadows = false;
    }

    private void OptimizeFantastic()
    {
        coin.material = materialHigh;
        coin.shadowCastingMode = ShadowCastingMode.Off;
        coin.receiveShadows = false;
    }
}
