/*
 * Toggles pause from the HUD menu button. Pausing stops scaled time and opens the gameplay menu,
 * and the menu's destruction callback unpauses.
 */
using UnityEngine;

public class GameplayMenuButton : MonoBehaviour {
    public static GameplayMenuButton instance;

    bool isPaused = false;

    void Awake() {
        if (instance == null) {
            instance = this;
        }
    }

    public void OnMenuButton() {
        PlayButtonSound();
        ProcessPause();
    }

    void PlayButtonSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void ProcessPause() {
        if (isPaused) {
            Unpause();
        } else {
            Pause();
        }
    }

    void Pause() {
        Time.timeScale = 0;
        // Registering OnMenuDestroyed ties unpausing to the menu's fade-out, so closing through
        // Continue resets both isPaused and the time scale.
        Modules.instance.InstantiateGameplayMenu().OnDestroyDelegate = OnMenuDestroyed;
        isPaused = true;
    }

    void Unpause() {
        Time.timeScale = 1;
        isPaused = false;
    }

    void OnMenuDestroyed() {
        Unpause();
    }
}
