/*
 * Shows a cup reward. Awake hides the icon, message and close button, and Start plays a whoosh and
 * reveals them at 0.3, 0.5 and 0.9 s. Closing plays a fade-out animation, and the object is
 * destroyed only when OnFadedOut is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardingCupPopup : MonoBehaviour, IDestroyingDelegate {

	public Sprite[] cupSprites;
	public Animation cupAnimationComponent;

	public GameObject animatedIconObject;
	public GameObject messageLabelObject;
	public GameObject closeButtonObject;

	public Image cupSprite;

	public Callback onDestroy { get; set; }

	/// <summary>
	/// Makes closing one-shot, so pressing Escape and the button together still fires onDestroy
	/// only once.
	/// </summary>
	private bool isButtonPressed;

	/// <summary>
	/// The index must lie within cupSprites, or the array access throws.
	/// </summary>
	public void SetCupSprite (int _cupSpriteIndex) {
		cupSprite.sprite = cupSprites [_cupSpriteIndex];
	}

	public void OnCloseButton () {
		if (!isButtonPressed) {
			isButtonPressed = true;
			Popdown ();

			// onDestroy runs as the fade-out starts, not when the object is later destroyed.
			if (onDestroy != null) {
				onDestroy ();
			}
		}
	}

	void Popdown () {
		cupAnimationComponent.Play ("RewardingCupFadeout");
	}

	public void OnFadedOut () {
		Debug.Log ("OnFadedOut");
		Destroy (gameObject);
	}

	/// <summary>
	/// Does nothing beyond the click sound when no TransitionController exists.
	/// </summary>
	public void OnTryButton () {
		PlayButtonClickSound ();
		if (TransitionController.Instance != null) {
			TransitionController.Instance.SwitchScene (Scenes.GameMode);
		}
	}

	void PlayButtonClickSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayUIButtonClick ();
		}
	}

	void Awake () {
		HideAllObjects ();
	}

	void HideAllObjects () {
		animatedIconObject.SetActive (false);
		messageLabelObject.SetActive (false);
		closeButtonObject.SetActive (false);
	}

	void Start () {
		PlayTransitionInSound ();
		StartCoroutine (Coroutine_ShowObjects ());
	}

	IEnumerator Coroutine_ShowObjects () {
		yield return new WaitForSeconds (0.3f);
		animatedIconObject.SetActive (true);

		yield return new WaitForSeconds (0.2f);
		messageLabelObject.SetActive (true);

		yield return new WaitForSeconds (0.4f);
		closeButtonObject.SetActive (true);
		yield return null;
	}

	void PlayTransitionInSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayTransitionWhoosh ();
		}
	}

	void PlayTransitionOutSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayGameplayReplayWhoosh ();
		}
	}

	void Update () {
		PauseByEscape ();
	}

	/// <summary>
	/// Escape goes through the same one-shot close path as the button.
	/// </summary>
	void PauseByEscape () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnCloseButton ();
		}
	}

}
