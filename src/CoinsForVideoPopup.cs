/*
 * Relays a popup's fade and reward moments to shared game events, and destroys the popup once it
 * has faded out.
 */
using UnityEngine;
using CylaLin.GameEvents;

public class CoinsForVideoPopup : MonoBehaviour
{
    public GameEvent onFadedIn;
    public GameEvent onRewarded;
    public GameEvent onCoinsChanged;
    public GameEvent onClosed;

    public void OnFadedIn()
    {
        onFadedIn.OnEvent();
    }

    public void OnRewarded()
    {
        onRewarded.OnEvent();
        // A reward raises both events, so coin listeners update with it.
        onCoinsChanged.OnEvent();
    }

    public void OnFadedOut()
    {
        // onClosed is raised before Destroy is called.
        onClosed.OnEvent();
        Destroy(this.gameObject);
    }
}
