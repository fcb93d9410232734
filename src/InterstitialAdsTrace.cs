/*
 * Holds one static instance: Create spawns a GameObject with this component only when none exists,
 * and Awake registers the first to wake.
 */
using UnityEngine;
 
public class InterstitialAdsTrace : MonoBehaviour {
    private void Awake()
    {
        Singleton();
    }
 
    private void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
 
    public static void Create()
    {
        if (instance == null)
        {
            new GameObject("Interstitial Trace").AddComponent<InterstitialAdsTrace>();
        }
    }
 
    public static InterstitialAdsTrace instance;
}
