/*
 * Keyboard shortcuts: W raises an interstitial-closed event with no data, and R reloads the active
 * scene by its build index.
 */
using UnityEngine;
using GameplayEvents;
using UnityEngine.SceneManagement;

public class EventGenerator : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.W))
        {
            EventManager.Instance.OnEvent(EVENT_TYPE.OnInterstitialClosed, this, null);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
