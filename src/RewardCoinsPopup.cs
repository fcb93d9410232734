/*
 * Awards a fixed 30 coins with a count-up. After 0.4 s it shows the stored balance, then adds one
 * coin to storage per 0.1 s tick while animating the label. It saves once at the end, slides out,
 * re-enables debrief control, may offer the gamble, and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardCoinsPopup : MonoBehaviour {

	public AlignObjectWithTextCanvas alignComponent;
	public Animation labelAnimation;
	public Animation canvasAnimation;

	public Text coinsLabel;
	public Transform labelTransform;

	void Awake () {
		HideLabel ();
	}

	void Start () {
		StartCoroutine (Coroutine_RewardCoins ());
		PlayTransitionSound ();
	}

	void PlayTransitionSound () {
		AudioController.instance.PlayTransitionWhoosh ();
	}

	void PlayPopupSound () {
		AudioController.instance.PlayRewardCoinsPopup ();
	}

	void PlayIncreaseSound () {
		AudioController.instance.PlayRewardCoinsIncrease ();
	}

	void PlayEndSound () {
		AudioController.instance.PlayRewardCoinsEnd ();
	}

	void PlayTransitionOutSound () {
		AudioController.instance.PlayGameplayReplayWhoosh ();
	}

	void HideLabel () {
		labelAnimation.gameObject.SetActive (false);
	}

	IEnumerator Coroutine_RewardCoins () {
		yield return new WaitForSeconds (0.4f);

		SetActualValueToCoinsLabel ();
		ShowLabel ();
		PlayPopupSound ();
		yield return new WaitForSeconds (0.7f);

		// Thirty passes of 0.1 s make the count take about three seconds.
		int _coinsLeft = 30;

		for (int i = 0; i < _coinsLeft; i++) {
			IncreaseCoins ();
			AnimateLabel ();
			PlayIncreaseSound ();
			yield return new WaitForSeconds (0.1f);
		}			

		// Save comes only after the loop. Each IncreaseCoins call has already written the new
		// total to storage, so the in-memory balance moves one coin at a time.
		Save ();
		PlayEndSound ();
		yield return new WaitForSeconds (0.6f);
	
		PlayTransitionOutSound ();
		PopdownLabel ();

		yield return new WaitForSeconds (0.2f);
		UpdateGameplayCoinsLabel ();
		SlideOutCanvas ();
		EnableDebriefControl ();
		ShowGambleOffer ();

		yield return new WaitForSeconds (0.5f);
		DestroyPopup ();
		yield return null;
	}

	void ShowLabel () {
		labelAnimation.gameObject.SetActive (true);
	}

	void SetActualValueToCoinsLabel () {
		coinsLabel.text = CoinsStorage.instance.GetCoins ().ToString ();
		alignComponent.Align ();
	}

	/// <summary>
	/// Reads, increments and writes back on every call; for example, 120 becomes 121 both in
	/// storage and on the label.
	/// </summary>
	void IncreaseCoins () {
		int _amountOfCoins = CoinsStorage.instance.GetCoins ();
		_amountOfCoins += 1;
		CoinsStorage.instance.SetCoins (_amountOfCoins);
		coinsLabel.text = _amountOfCoins.ToString ();
		alignComponent.Align ();
	}

	void AnimateLabel () {
		labelAnimation.Stop ();
		labelAnimation.Play ("veryshortpop");
	}

	void Save () {
		CoinsStorage.instance.Save ();
	}

	void UpdateGameplayCoinsLabel () {
		CoinsUIGameplay.instance.UpdateUI (true);
	}

	void PopdownLabel () {
		labelAnimation.Play ("popdown");
	}

	void SlideOutCanvas () {
		canvasAnimation.Play ("slideout");
	}

	/// <summary>
	/// Either debrief, or both, get control back if present; a missing one is skipped.
	/// </summary>
	void EnableDebriefControl () {
		if (DebriefEndlessLite.instance != null) {
			DebriefEndlessLite.instance.EnableControl ();
		}

		if (DebriefPassableLite.instance != null) {
			DebriefPassableLite.instance.EnableControl ();
		}
	}

	/// <summary>
	/// The offer is shown only when the balance is at least 100 after the reward and the gamble has
	/// not been shown yet.
	/// </summary>
	void ShowGambleOffer () {
		Debug.Log ("1. try show gamble");

		if (!IsCoinsEnoughtForGambling()) { return; }

		Debug.Log ("2. coins are enought");
		if (DebriefLiteOffer.instance != null) {
			Debug.Log ("3. DebriefLiteOffer exist");
			if (!DebriefLiteOffer.instance.IsGambleShown ()) {
				Debug.Log ("4. IsGambleShown = false");
				DebriefLiteOffer.instance.ShowOffers (true, false);
			}
		}
	}

	/// <summary>
	/// Returns true for 100 coins or more and false for 99 or fewer.
	/// </summary>
	bool IsCoinsEnoughtForGambling () {
		if (CoinsStorage.instance.GetCoins () >= 100) {
			return true;
		} 

		return false;
	}

	void DestroyPopup () {
		Destroy (gameObject);
	}
		
}
