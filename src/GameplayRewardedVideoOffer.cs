/*
 * A timed offer to watch a rewarded video. After fading in, it fills a ring over time and hides
 * itself when the ring is full. Cancel and the timeout both hide it; Play stops the timer and
 * raises an event. When the video closes, the buttons re-enable and the timer restarts from zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CylaLin.GameEvents;
using UnityEngine.Events;
using System.Collections.Generic;

public class GameplayRewardedVideoOffer : MonoBehaviour {
    
    public Animator animatorComponent;
    public Image timerRing;
    public float durationMultiplier;

    bool isEnabled = false;

    /// <summary>
    /// This counts cancel presses regardless of isEnabled; at two presses, OnEmergencyExit hides
    /// the offer again.
    /// </summary>
    int exitattempts = 0;

    [Header("Events")]

    public GameEvent onFadeInEvent;
    public GameEvent onDestroyEvent;
    public GameEvent onPlayButtonEvent;
    public UnityEvent onVideoCompleted;

    float timer;

    IEnumerator coroutineTimer;

    void Start() {
        timer = 0;
        AudioController.instance.PlayUITransitionWhoosh();
    }

    public void OnCancelButton() {
        PlayButtonSound();
        // The buttons only act after the fade-in. Clearing isEnabled makes repeated taps during
        // the hide animation do nothing except count as exit attempts.
        if (isEnabled) {
            StopTimer();
            Hide();
            isEnabled = false;
        }

        ExitAttempt();
    }

    public void OnPlayButton() {
        if (isEnabled) {
            PlayButtonSound();
            StopTimer();
            if (onPlayButtonEvent != null) {
                onPlayButtonEvent.OnEvent();
            }
            isEnabled = false;
        }
    }

    public void OnFadedIn() {
        if(onFadeInEvent != null) {
            onFadeInEvent.OnEvent();
        }
        isEnabled = true;
        StartTimer();
    }

    public void OnFadedOut() {
        if (onDestroyEvent != null) {
            onDestroyEvent.OnEvent();
        }
        Destroy(gameObject);
    }

    void ExitAttempt() {
        exitattempts++;

        if (exitattempts >= 2) {
            OnEmergencyExit();
        }
    }

    public void OnEmergencyExit() {
        PlayButtonSound();
        StopTimer();
        Hide();
    }

    public void OnRewardedVideoCompleted() {
        if (onVideoCompleted != null) {
            onVideoCompleted.Invoke();
        }
    }

    /// <summary>
    /// Re-enables the buttons and restarts the countdown from an empty ring once the video closes.
    /// </summary>
    public void OnRewardedVideoClosed() {
        isEnabled = true;
        StartTimer();
    }

    void StartTimer() {
        timer = 0;
        coroutineTimer = CoroutineTimer();
        StartCoroutine(coroutineTimer);
    }

    /// <summary>
    /// coroutineTimer holds the running enumerator so this exact coroutine can be stopped. It is
    /// null until the first StartTimer.
    /// </summary>
    void StopTimer() {
        if (coroutineTimer != null) {
            StopCoroutine(coroutineTimer);
        }
    }

    IEnumerator CoroutineTimer() {
        // The ring fills at durationMultiplier per second: with 0.25 it goes from 0 to 1 in about
        // 4 seconds, then the offer hides. Any overshoot is clamped, so fillAmount never passes 1.
        while (timer < 1) {
            timer += Time.deltaTime * durationMultiplier;
            if (timer > 1) { timer = 1; }
            timerRing.fillAmount = timer;
            yield return null;
        }
        Hide();
        yield return null;
    }

    void Hide() {
        animatorComponent.SetTrigger("hide");
    }

    void PlayButtonSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
