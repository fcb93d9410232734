/*
 * Runs a rate-us window. Awake hides every star, button and text, and Start then reveals them in a
 * timed sequence. Cancelling plays the closing animations, removes the input manager and destroys
 * the window 0.6 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RateUsPopup : MonoBehaviour {

	[Header("Objects")]
	public GameObject[] objOfStar;
	public GameObject objOfRateButton;
	public GameObject objOfCancelButton;
	public GameObject objOfOfferText;
	public GameObject objOfDescriptionText;

	[Header("Animations")]
	public Animator faderAnimatorController;
	public Animator characterAnimatorController;
	public Animation _offerScaleAnimation;
	public Animation _descriptionScaleAnimation;

	[Header("Components")]
	public Button3DManager buttonInputManager;

	void Awake () {
		HideAllElements ();
	}

	void HideAllElements () {
		HideStars ();
		HideButtons ();
		HideOffer ();
	}

	void HideStars () {
		foreach (var star in objOfStar) {
			star.SetActive (false);
		}
	}

	void HideButtons () {
		objOfRateButton.SetActive (false);
		objOfCancelButton.SetActive (false);
	}

	void HideOffer () {
		objOfDescriptionText.SetActive (false);
		objOfOfferText.SetActive (false);
	}

	void Start () {
		ShowElements ();
	}

	void ShowElements () {
		StartCoroutine (Coroutine_ShowElements ());
	}

	/// <summary>
	/// The delays add up: with five stars the cancel button appears about 0.2 + 0.5 + 0.1 + 0.2 =
	/// 1.0 second after Start. Each star gets its own 0.1 s wait, so the total delay grows with the
	/// length of objOfStar.
	/// </summary>
	IEnumerator Coroutine_ShowElements () {
		// Show offer text
		objOfOfferText.SetActive (true);
		yield return new WaitForSeconds (0.2f);

		// Show description text
		objOfDescriptionText.SetActive (true);

		// Show stars
		foreach (var star in objOfStar) {
			star.SetActive (true);
			yield return new WaitForSeconds (0.1f);
		}

		yield return new WaitForSeconds (0.1f);

		// Show rate button
		objOfRateButton.SetActive (true);

		yield return new WaitForSeconds (0.2f);

		// Show cancel button
		objOfCancelButton.SetActive (true);

		yield return null;
	}

	public void OnRatePressed() {
		Debug.Log (" on rate pressed ");
	}

	public void OnCancelPressed () {
		StartCoroutine (Coroutine_DestroyWindow());
	}

	/// <summary>
	/// Input is removed at once, so no further button press reaches the window while it pops down.
	/// The 0.6 s wait gives the fader and character animations time to play before the whole object
	/// goes.
	/// </summary>
	IEnumerator Coroutine_DestroyWindow () {
		PopdownWindow ();
		DisableWindowControl ();
	
		yield return new WaitForSeconds (0.6f);

		DestroyWindow ();

		yield return null;
	}

	/// <summary>
	/// Stars and buttons are switched off instantly, while the two texts shrink through their
	/// popdown animations.
	/// </summary>
	void PopdownWindow () {
		FadeoutFader ();
		PopdownCharacter ();
		PopdownOfferText ();

		HideStars ();
		HideButtons ();
	}

	void DisableWindowControl () {
		Destroy (buttonInputManager.gameObject);
	}

	void DestroyWindow () {
		Destroy (gameObject);
	}

	void FadeoutFader () {
		faderAnimatorController.SetTrigger ("close");
	}

	void PopdownCharacter () {
		characterAnimatorController.SetTrigger ("out");
	}

	void PopdownOfferText () {
		_offerScaleAnimation.Play ("popdown_fast");
		_descriptionScaleAnimation.Play ("popdown_fast");
	}

}
