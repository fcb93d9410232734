/*
 * Popup that reveals its icon, message, try button and close button one by one, at 0.3, 0.5, 0.7
 * and 1.1 s after Start, with a whoosh and a popup sound. The try button switches to the game-mode
 * scene. The close button or the Escape key plays a whoosh, destroys the popup and then invokes
 * the caller's onDestroy callback.
 */
using System.Collections;
using UnityEngine;

public class AdvertArcadeUnlockedPopup : MonoBehaviour, IDestroyingDelegate
{
	public GameObject animatedIconObject;
	public GameObject messageLabelObject;
	public GameObject tryButtonObject;
	public GameObject closeButtonObject;

    /// <summary>
    /// Optional; set by whoever spawns the popup.
    /// </summary>
    public Callback onDestroy { get; set; }

	//-------------------------------------------
	public void OnCloseButton ()
	{
		PlayTransitionOutSound ();

		// Unity's Destroy is deferred to the end of the frame, so the callback below still runs
		// while the object exists.
		Destroy (gameObject);

		if (onDestroy != null) {
			onDestroy ();
		}
	}

	//-------------------------------------------
	public void OnTryButton ()
	{
		PlayButtonClickSound ();

		if (TransitionController.Instance != null) {
			TransitionController.Instance.SwitchScene (Scenes.GameMode);
		}
	}

	//-------------------------------------------
	private void PlayButtonClickSound ()
	{
		if (AudioController.instance != null) {
			AudioController.instance.PlayUIButtonClick ();
		}
	}

	//-------------------------------------------
	private void Awake ()
	{
		HideAllObjects ();
	}

	private void HideAllObjects ()
	{
		// Hidden in Awake, before the first frame, so nothing shows before the reveal coroutine
		// enables it.
		animatedIconObject.SetActive (false);
		messageLabelObject.SetActive (false);
		tryButtonObject.SetActive (false);
		closeButtonObject.SetActive (false);
	}

	//-------------------------------------------
	private void Start ()
	{
		PlayTransitionInSound ();
		PlayPopupSound ();

		StartCoroutine (Coroutine_ShowObjects ());
	}

	private IEnumerator Coroutine_ShowObjects ()
	{
		yield return new WaitForSeconds (0.3f);
		animatedIconObject.SetActive (true);

		yield return new WaitForSeconds (0.2f);
		messageLabelObject.SetActive (true);

		yield return new WaitForSeconds (0.2f);
		tryButtonObject.SetActive (true);

		yield return new WaitForSeconds (0.4f);
		closeButtonObject.SetActive (true);

		yield return null;
	}

	private void PlayTransitionInSound ()
	{
		if (AudioController.instance != null) {
			AudioController.instance.PlayTransitionWhoosh ();
		}
	}

	private void PlayTransitionOutSound ()
	{
		if (AudioController.instance != null) {
			AudioController.instance.PlayGameplayReplayWhoosh ();
		}
	}

	private void PlayPopupSound()
	{
        if (AudioController.instance != null)
        {
			AudioController.instance.PlayAdvertArcadeModeSound();
        }
	}

	private void Update ()
	{
		PauseByEscape ();
	}

	private void PauseByEscape ()
	{
		// Escape is read on every frame, even before the close button appears, so it can close the
		// popup early.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnCloseButton ();
		}
	}
}
