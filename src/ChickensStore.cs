/*
 * Runs the character store screen: the rewarded-video button starts hidden, and the back button
 * returns to arcade or adventure depending on isArcadeEnabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChickensStore : MonoBehaviour {
	public BoolParameter isArcadeEnabled;

	public GameObject rewardedVideoButton;

	private void Awake() {
		rewardedVideoButton.SetActive( false );
	}

	private void Start() {
		ProcessRewardedVideoButton();
	}

	private void ProcessRewardedVideoButton() {
	}

	/// <summary>
	/// Waits one second before showing the rewarded-video button.
	/// </summary>
	private IEnumerator ShowRewardedButtonDelayed() {
		yield return new WaitForSeconds(1f);
		rewardedVideoButton.SetActive( true );
		yield return null;
	}
	
	public void OnBackButton() {
		if ( isArcadeEnabled.value ) {
			Modules.instance.InstantiateTransitionBackToArcade();
		} else {
			Modules.instance.InstantiateTransitionBackToAdventure();
		}
	}

}
