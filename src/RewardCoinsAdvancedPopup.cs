/*
 * Shows a coins reward. The reward is added to storage and saved first. A label then counts up
 * from the old balance in step increments, with a pop and a sound each time. Finally the popup
 * slides out, calls onDestroy and destroys itself. Escape or a click skips straight to the
 * slide-out at any point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardCoinsAdvancedPopup : MonoBehaviour, IDestroyingDelegate {

	public AlignObjectWithTextCanvas alignComponent;
	public Animation labelAnimation;
	public Animation canvasAnimation;
	public Animation descriptionAnimation;

	public Text coinsLabel;
	public Transform labelTransform;

	public int amountOfCoinsToReward;
	public int step;
	public float intervalOfIncrease;

	/// <summary>
	/// Kept so that CloseByEscape can stop exactly this reward sequence.
	/// </summary>
	private IEnumerator coroutine;
	/// <summary>
	/// Set when the slide-out starts, so a second press does not start it again.
	/// </summary>
	private bool isSlidingOut;
	private int uiCoinsValue;

	public Callback onDestroy { get; set; }

	void Awake () {
		HideLabel ();
	}

	void HideLabel () {
		labelAnimation.gameObject.SetActive (false);
	}

	void Start () {
		coroutine = Coroutine_RewardCoins ();
		StartCoroutine (coroutine);
		PlayTransitionSound ();
	}

	void PlayTransitionSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayTransitionWhoosh ();
		}
	}

	void PlayPopupSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayRewardCoinsPopup ();
		}
	}

	void PlayIncreaseSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayRewardCoinsIncrease ();
		}
	}

	void PlayEndSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayRewardCoinsEnd ();
		}
	}

	void PlayTransitionOutSound () {
		if (AudioController.instance != null) {
			AudioController.instance.PlayGameplayReplayWhoosh ();
		}
	}

	IEnumerator Coroutine_RewardCoins () {
		// Both hold the balance before the reward; only uiCoinsValue is counted up afterwards.
		int _actualCoinsValue = uiCoinsValue = CoinsStorage.instance.GetCoins ();

		// This runs before the first wait, so closing the popup early still leaves the reward
		// stored and saved.
		AddCoinsToStorage ();
		yield return new WaitForSeconds (0.4f);

		SetActualValueToCoinsLabel (_actualCoinsValue);
		ShowDescription ();
		ShowLabel ();
		PlayPopupSound ();
		yield return new WaitForSeconds (0.5f);

		// The label rises by step on each pass. For example, with amountOfCoinsToReward 30 and
		// step 10 starting from 50, the passes run at i = 0, 10 and 20 and show labels of 60, 70
		// and 80.
		for (int i = 0; i < amountOfCoinsToReward; i += step) {
			IncreaseCoins ();
			AnimateLabel ();
			PlayIncreaseSound ();
			yield return new WaitForSeconds (intervalOfIncrease);
		}			

		PlayEndSound ();
		yield return new WaitForSeconds (0.6f);
	
		StartCoroutine (Coroutine_SlideOut ());

		yield return null;
	}

	IEnumerator Coroutine_SlideOut () {
		isSlidingOut = true;
		PlayTransitionOutSound ();
		PopdownLabel ();
		PopdownDescription ();
		yield return new WaitForSeconds (0.2f);
		SlideOutCanvas ();
		yield return new WaitForSeconds (0.5f);
		DestroyPopup ();
		yield return null;
	}

	void ShowLabel () {
		labelAnimation.gameObject.SetActive (true);
	}

	void ShowDescription () {
		descriptionAnimation.gameObject.SetActive (true);
	}

	void SetActualValueToCoinsLabel (int _value) {
		coinsLabel.text = _value.ToString ();
		alignComponent.Align ();
	}

	void IncreaseCoins () {
		uiCoinsValue += step;
		coinsLabel.text = uiCoinsValue.ToString ();
		alignComponent.Align ();
	}			

	void AddCoinsToStorage () {
		// The stored amount is the one counted up on the label, and is saved at once.
		CoinsStorage.instance.AddCoins (amountOfCoinsToReward);
		Save ();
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

	void PopdownDescription () {
		descriptionAnimation.Play ("popdown");
	}

	void SlideOutCanvas () {
		canvasAnimation.Play ("slideout");
	}

	/// <summary>
	/// onDestroy is called before Destroy is issued, so the owner is notified while the popup is
	/// still in place.
	/// </summary>
	void DestroyPopup () {
		if (onDestroy != null) {
			onDestroy ();
		}

		Destroy (gameObject);
	}

	void Update () {
		CloseByEscape ();
	}

	/// <summary>
	/// Escape or a left click stops the reward coroutine wherever it is and begins sliding out,
	/// unless that has already begun. The count on the label then stops, but storage already holds
	/// the full reward.
	/// </summary>
	void CloseByEscape () {
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetMouseButtonDown (0)) {
			if (coroutine != null) {
				StopCoroutine (coroutine);
			}

			if (!isSlidingOut) {
				StartCoroutine (Coroutine_SlideOut ());
			}
		}
	}
		
}
