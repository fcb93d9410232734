/*
 * Forwards the faded-in notification to a game event, and destroys its own GameObject once the
 * interstitial closes.
 */
using UnityEngine;
using UnityEngine.Events;
using CylaLin.GameEvents;
 
public class InterstitialTransition : MonoBehaviour {
    public GameEvent onFadedIn;
 
    public void OnFadedIn()
    {
        this.onFadedIn.OnEvent ();
    }
 
    public void OnInterstitialClosed()
    {
        Destroy (gameObject);
    }
}
