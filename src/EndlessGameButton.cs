/*
 * Switches the endless button between locked and unlocked graphics from keyboard keys: W unlocks
 * and plays the popup animation, S locks, and E runs the camera animator.
 */
using UnityEngine;
using CylaLin;

public class EndlessGameButton : MonoBehaviour {

	public GameObject lockedGraphics;
	public GameObject defaultGraphics;

	public Animation popupAnimationComponent;

	public CameraTwoKeyAnimator cameraAnimator;

	// Update is called once per frame
	void Update () {
		Keybinds ();
	}

	void Keybinds ()
	{
		if (Input.GetKeyDown (KeyCode.W)) {
			UnlockEndlessButton ();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			LockEndlessButton ();
		}
		if (Input.GetKeyDown (KeyCode.E)) {
			cameraAnimator.Animate ();
		}
	}

	void UnlockEndlessButton ()
	{
		lockedGraphics.SetActive (false);
		defaultGraphics.SetActive (true);

		// Stopping first makes popup_long restart from its beginning even if it is already
		// playing.
		popupAnimationComponent.Stop ();
		popupAnimationComponent.Play ("popup_long");
	}

	void LockEndlessButton ()
	{
		lockedGraphics.SetActive (true);
		defaultGraphics.SetActive (false);
	}
}
