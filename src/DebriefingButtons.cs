/*
 * Runs the debrief button row. On Start it hides every listed button, plays the popup sound, sets
 * the audio button sprite from the sfx setting, and then reveals the buttons one at a time. Replay
 * switches to the gameplay scene and then blocks all further button input. The audio button
 * toggles sound effects. The leaderboard button either opens the leaderboards directly or connects
 * first and opens them on success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebriefingButtons : MonoBehaviour {
    public SpriteRenderer audioButtonSpriteRenderer;
    public Sprite audioEnabledSprite;
    public Sprite audioDisabledSprite;
    public List<GameObject> buttons;
    public float intervalBetweenButtons;
    public GameObject buttonsManagerObject;

    /// <summary>
    /// Every handler checks this flag, and only DisableControl clears it, after replay.
    /// </summary>
    private bool isControlEnabled = true;

    private void Start() {
        Initialization();
        PlayDebriefPopupSound();
        ConfigureAudioButtonSprite();
        Show();
    }

    private void Initialization() {
        foreach (GameObject button in buttons) {
            button.SetActive(false);
        }
    }

    private void PlayDebriefPopupSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }

    private void ConfigureAudioButtonSprite() {
        if (AudioController.instance != null) {
            if (AudioController.instance.IsSfxEnabled()) {
                audioButtonSpriteRenderer.sprite = audioEnabledSprite;
            }
            else {
                audioButtonSpriteRenderer.sprite = audioDisabledSprite;
            }
        }
    }

    public void Show() {
        StartCoroutine(Showing_Coroutine());
    }

    /// <summary>
    /// Buttons appear in list order, intervalBetweenButtons seconds apart, and the wait also runs
    /// after the last one.
    /// </summary>
    private IEnumerator Showing_Coroutine() {
        foreach (GameObject button in buttons) {
            button.SetActive(true);
            yield return new WaitForSeconds(intervalBetweenButtons);
        }
        yield return null;
    }

    public void OnReplayButton() {
        if (isControlEnabled == true) {
            PlayButtonSound();
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);
            DisableControl();
        }
    }

    public void OnAudioButton() {
        if (isControlEnabled == true) {
            // The sprite is refreshed from the new setting. Only switching sound on plays the
            // click and restarts the gameplay ambient.
            AudioController.instance.ConfigureSfx(!AudioController.instance.IsSfxEnabled());
            ConfigureAudioButtonSprite();
                
            if (AudioController.instance.IsSfxEnabled() == true) {
                PlayButtonSound();
                AudioController.instance.PlayGameplayAmbient();
            }
        }
    }

    public void OnLeaderboardButton() {
        if (isControlEnabled == true) {
            PlayButtonSound();
            
            if (ServicesManager.instance != null) {
                if (ServicesManager.instance.IsConnected() == true) {
                    ServicesManager.instance.ShowLeaderboards();
                }
                else {
                    // Both handlers are added for this connect attempt. Whichever one fires
                    // removes both, so subscriptions do not pile up across attempts once an
                    // attempt resolves.
                    ServicesManager.instance.onConnected += OnGameServiceConnected;
                    ServicesManager.instance.onConnectionFailed += OnGameServiceConncetionFailed;
                    ServicesManager.instance.Connect();
                }
            }
        }
    }

    private void OnGameServiceConnected() {
        ServicesManager.instance.onConnected -= OnGameServiceConnected;
        ServicesManager.instance.onConnectionFailed -= OnGameServiceConncetionFailed;
        ServicesManager.instance.ShowLeaderboards();
    }
    
    /// <summary>
    /// A failed connect shows nothing, and the player can press again to retry.
    /// </summary>
    private void OnGameServiceConncetionFailed() {
        ServicesManager.instance.onConnected -= OnGameServiceConnected;
        ServicesManager.instance.onConnectionFailed -= OnGameServiceConncetionFailed;
    }

    private void DisableControl() {
        isControlEnabled = false;
    }

    private void PlayButtonSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
