/*
 * Records the player's consent choice and keeps the first controller as a shared instance across
 * scene loads.
 */
using UnityEngine;
using CylaLin.Containers;

public class GDPRController : MonoBehaviour {
	public static GDPRController instance;

    public InstantiationSet analytics;
    public GameObject facebook;

    bool optin;
    public bool OptIn {
        get { return optin; }
    }

	void Awake () {
		if(instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

    public void OnOptIn() {
        // Each opt-in call spawns a fresh analytics set and facebook copy; opting out only clears
        // the flag and leaves spawned objects alive.
        optin = true;
        analytics.Instantiate();
        Instantiate(facebook);
    }

    public void OnOptOut() {
        optin = false;
    }
}
