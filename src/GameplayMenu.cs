/*
 * A pause menu driven by animation events. OnFadedIn enables the buttons, Continue triggers the
 * hide animation, and OnFadedOut runs the owner's callback before destroying the menu. The
 * isEnabled flag makes the buttons ignore clicks while the menu is fading in or out.
 */
using UnityEngine;

public class GameplayMenu : MonoBehaviour {
    public static GameplayMenu instance;

    public Animator animatorComponent;

    bool isEnabled = false;

    private GameplayMenuDelegate onDestroyDelegate;
    public GameplayMenuDelegate OnDestroyDelegate {
        get {
            return onDestroyDelegate;
        }
        set {
            onDestroyDelegate = value;
        }
    }

    void Awake() {
        // Only the first menu becomes the instance; a later one leaves the earlier reference in
        // place.
        if (instance == null) {
            instance = this;
        }
    }

    public void OnFadedIn() {
        isEnabled = true;
    }

    public void OnFadedOut() {
        // GameplayMenuButton sets this delegate to its unpause method, so fading out restores the
        // time scale.
        if(onDestroyDelegate != null) {
            OnDestroyDelegate();
        }
        Destroy(gameObject);
    }

    public void OnContinueButton() {
        if (isEnabled) {
            PlayButtonSound();
            Hide();
        }
    }

    void Hide() {
        isEnabled = false;
        animatorComponent.SetTrigger("hide");
    }

    /// <summary>
    /// Return sets the time scale to 1 itself and freezes the character's rigidbody. This path
    /// opens level selection instead of hiding the menu, so the fade-out delegate is not reached
    /// from here.
    /// </summary>
    public void OnReturnButton() {
        if (isEnabled) {
            PlayButtonSound();
            isEnabled = false;
            DisableCharacter();
            Time.timeScale = 1;
            PlayDynamicMusic();
            Modules.instance.InstantiateLevelsSelectingMenu();
        }
    }

    void DisableCharacter() {
        if (AbstractPlayableCharacter.instance != null) {
            AbstractPlayableCharacter.instance.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    void PlayDynamicMusic() {
        Music.Instance.PlayDynamicMusic();
    }

    void PlayButtonSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
