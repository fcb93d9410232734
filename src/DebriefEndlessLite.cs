/*
 * Drives a debrief panel's buttons. Awake keeps the first instance in the static field and hides
 * every button. Show waits, then reveals the buttons one by one, and Hide cancels that reveal. The
 * button handlers play a click, then request a scene change or open leaderboards or an options
 * prefab, and turn off buttonsManagerObject. The options prefab turns it back on when it is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebriefEndlessLite : MonoBehaviour {
    public static DebriefEndlessLite instance = null;
    public List<GameObject> buttons;
    public float intervalAfterPanel;
    public float intervalBetweenButtons;
    public GameObject buttonsManagerObject;
    public GameObject optionsPrefab;

    void Awake() {
        Singleton();
        // A copy destroyed by Singleton has no buttons left to hide.
        if (instance == this) {
            Initialization();
        }
    }

    void Singleton() {
        if (instance == null) {
            instance = this;
        }
        else {
            DestroyImmediate(gameObject);
        }
    }

    void Start(){
        PlayDebriefPopupSound();
    }

    void PlayDebriefPopupSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }

    void Initialization() {
        foreach (GameObject g in buttons) {
            g.SetActive(false);
        }
    }

    public void EnableControl() {
        buttonsManagerObject.SetActive(true);
    }

    public void DisableControl() {
        buttonsManagerObject.SetActive(false);
    }

    public void Show() {
        StartCoroutine(Showing_Coroutine());
    }

    /// <summary>
    /// For example, intervalAfterPanel 0.5 and intervalBetweenButtons 0.2 with three buttons show
    /// them at 0.5, 0.7 and 0.9 seconds. WaitForSeconds uses scaled time, so a time scale of 0
    /// stalls the reveal.
    /// </summary>
    IEnumerator Showing_Coroutine() {
        yield return new WaitForSeconds(intervalAfterPanel);

        foreach (GameObject g in buttons) {
            g.SetActive(true);

            yield return new WaitForSeconds(intervalBetweenButtons);
        }

        yield return null;
    }

    public void Hide() {
        // Stopping the reveal keeps buttons from reappearing after Hide.
        StopAllCoroutines();
        foreach (GameObject g in buttons) {
            g.SetActive(false);
        }
    }

    void PlayButtonSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    private void StopGameplayAmbient() {
        if (AudioController.instance != null) {
            AudioController.instance.StopGameplayAmbient();
        }
    }

    /// <summary>
    /// Unlike OnHeroes and OnLevels, this handler leaves the gameplay ambient playing, since the
    /// target scene is Gameplay again.
    /// </summary>
    public void OnReplay() {
        PlayButtonSound();
        TransitionController.Instance.SwitchScene(Scenes.Gameplay);
        // Turning off buttonsManagerObject after requesting the switch keeps the debrief controls
        // off while the transition runs.
        DisableControl();
        Debug.Log("OnReplay");
    }

    public void OnHeroes() {
        PlayButtonSound();
        StopGameplayAmbient();
        TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
        DisableControl();
    }

    public void OnLevels() {
        PlayButtonSound();
        StopGameplayAmbient();
        TransitionController.Instance.SwitchScene(Scenes.ArcadeLevelsStore);
        DisableControl();
    }

    public void OnLeaders() {
        // Control is left enabled here, because no scene switch is requested.
        PlayButtonSound();
        OpenLeaderboard();
    }

    void OpenLeaderboard() {
        ServicesManager.instance.ShowLeaderboards();
    }

    bool IsNavigationActive() {
        if (NavigationPopup.instance != null) {
            return true;
        }

        return false;
    }

    public void OnOptions() {
        PlayTransitionSound();
        PlayButtonSound();
        ShowSettingsRibbon();
    }

    private void PlayTransitionSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayUITransitionWhoosh();
        }
    }

    void ShowSettingsRibbon() {
        // Control stays off while the options prefab exists. Only its onDestroy callback, set
        // below when the prefab has an IDestroyingDelegate component, calls EnableControl again.
        DisableControl();

        var ob = Instantiate(optionsPrefab, Vector3.zero, Quaternion.identity);
        var ribbon = ob.GetComponent<IDestroyingDelegate>();

        if (ribbon != null) {
            ribbon.onDestroy = EnableControl;
        }
    }
}
