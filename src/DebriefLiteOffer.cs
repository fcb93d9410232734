/*
 * Shows up to two offer panels on the debrief screen, one that leads to the gamble scene and one
 * for a video, and places them on fixed anchor positions. Awake registers the first instance as
 * the static instance and hides both panels, so nothing is visible until ShowOffers is called.
 * When the video panel is removed, the gambling panel moves back to the middle slot. Each button
 * handler acts at most once, and both are ignored while a navigation popup exists.
 */
using UnityEngine;

public class DebriefLiteOffer : MonoBehaviour {
    public static DebriefLiteOffer instance;

    public GameObject gamblingOfferObject; 
    public GameObject videoOfferObject;
    /// <summary>
    /// Slots for the panels' anchoredPosition. Only x and y take effect, because each Vector3 is
    /// converted to the RectTransform's Vector2.
    /// </summary>
    public Vector3 lineTopPosition;
    public Vector3 lineMiddlePosition;
    public Vector3 lineBottomPosition;

    private bool isGambleShown = false;
    private bool isVideoShown = false;
    /// <summary>
    /// Latches that make each button act only once. They are set only when a press actually goes
    /// through.
    /// </summary>
    private bool isGamblingButtonPressed = false;
    private bool isVideoButtonPressed = false;
    
    private void Awake() {
        Singleton();
        Hide();
    }

    private void Singleton() {
        if (instance == null) {
            instance = this;
        }
    }

    private void Hide() {
        HideGamblingOffer();
        HideVideoOffer();
    }

    private void HideGamblingOffer() {
        gamblingOfferObject.SetActive(false);
    }

    private void HideVideoOffer() {
        videoOfferObject.SetActive(false);
    }

    public bool IsGambleShown() {
        return isGambleShown;
    }

    /// <summary>
    /// A single offer goes to the middle slot. When both are requested, gambling takes the top slot
    /// and video the bottom one. Passing false for both leaves both panels hidden.
    /// </summary>
    public void ShowOffers(bool _showGamblingOffer, bool _showVideoOffer) {
        bool showBoth = false;
        if (_showGamblingOffer && _showVideoOffer) {
            showBoth = true;
        }
        if (_showGamblingOffer) {
            RectTransform gamblingOfferRT = gamblingOfferObject.GetComponent<RectTransform>();
            gamblingOfferObject.SetActive(true);
            Vector3 gamblingPos = lineMiddlePosition;
            if (showBoth) {
                gamblingPos = lineTopPosition;
            }
            gamblingOfferRT.anchoredPosition = gamblingPos;
            isGambleShown = true;
        }
        if (_showVideoOffer) {
            RectTransform videoOfferRT = videoOfferObject.GetComponent<RectTransform>();
            videoOfferObject.SetActive(true);
            Vector3 videoPos = lineMiddlePosition;
            if (showBoth) {
                videoPos = lineBottomPosition;
            }
            videoOfferRT.anchoredPosition = videoPos;
            isVideoShown = true;
        }
    }

    public void DestroyVideoOffer() {
        videoOfferObject.SetActive(false);
        RealignGamblingOffer();
    }

    /// <summary>
    /// Only moves the panel. If the gamble offer was never shown, it stays hidden.
    /// </summary>
    private void RealignGamblingOffer() {
        if (isGambleShown) {
            RectTransform gamblingOfferRT = gamblingOfferObject.GetComponent<RectTransform>();
            Vector3 gamblingPos = lineMiddlePosition;
            gamblingOfferRT.anchoredPosition = gamblingPos;
        }
    }

    public void OnVideoButton() {
        if(isVideoButtonPressed == false && IsNavigationPopupActive() == false) {
            isVideoButtonPressed = true;
            Debug.Log("On Video Button");
            ShowVideo();
        }
    }

    private void ShowVideo() {
        Debug.LogException(new System.Exception("not implemented"));
    }

    public void OnGamblingButton() {
        if(isGamblingButtonPressed == false) {
            // A press while a popup is open leaves the latch unset, so the button still works once
            // the popup is gone.
            if (!IsNavigationPopupActive()) {
                isGamblingButtonPressed = true;
                GoToGamble();
                StopGameplayAmbient();
            }
            Debug.Log("On Gambling Button");
        }
    }

    private void GoToGamble() {
        TransitionController.Instance.SwitchScene(Scenes.Gamble);
    }

    private void StopGameplayAmbient() {
        AudioController.instance.StopGameplayAmbient();
    }

    /// <summary>
    /// Any existing NavigationPopup instance counts as active.
    /// </summary>
    private bool IsNavigationPopupActive() {
        if (NavigationPopup.instance != null) {
            return true;
        }
        return false;
    }

    // Start is called before the first frame update
    void Start() {
    }
}
