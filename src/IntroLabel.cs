/*
 * Shows the intro label until it is dismissed, then hands control to gameplay. Once OnReadyToSkip
 * is called a left click counts as a tap; a tap or OnIntroFinished triggers the hide animation and
 * starts gameplay audio, guarded so it happens only once. OnIntroHide then enables the input and
 * launcher objects and destroys the parent window.
 */
using UnityEngine;
 
public class IntroLabel : MonoBehaviour {
    public GameObject parentWindow;
    public Animator animatorComponent;
 
    private bool isFinished;
    private bool readyToSkip;
 
    public void OnReadyToSkip() {
        readyToSkip = true;
    }
 
    private void Update()
    {
        if (readyToSkip && Input.GetMouseButtonDown(0))
            OnTap();
    }
	
	public void OnTap() {
        OnIntroFinished();
    }
 
    public void OnIntroFinished() {
        // Repeated taps or a later finish call return here, so the hide trigger and sounds fire
        // only once.
        if (isFinished)
            return;
        isFinished = true;
 
        HideIntro();
    }
 
    private void HideIntro() {
        animatorComponent.SetTrigger("hide");
 
        LaunchGameplaySounds();
    }
 
    private void LaunchGameplaySounds() {
        // Audio is skipped when no audio controller is present.
        if(AudioController.instance != null) {
            AudioController.instance.PlayTransitionWhoosh();
            AudioController.instance.PlayGameplayAmbient();
        }
    }
 
    public void OnIntroHide() {
        ActivateGameplayControl();
 
        Destroy(parentWindow);
    }
 
    private void ActivateGameplayControl() {
        // keyboard + mouse control
        if(StandaloneUserInput.instance != null)
            StandaloneUserInput.instance.gameObject.SetActive(true);
        // mobile control
        if(MobileUserInput.instance != null)
            MobileUserInput.instance.gameObject.SetActive(true);
        // character launcher simple
        if(CharacterLauncherSimple.instance != null)
            CharacterLauncherSimple.instance.gameObject.SetActive(true);
        // tap advice hand
        TapAdvice tapAdvice = GameObject.FindObjectOfType<TapAdvice>();
        if(tapAdvice != null)
            tapAdvice.gameObject.GetComponent<OnPlayerTap>().enabled = true;
    }
}
