/*
 * Keyboard test harness for the logo transition: pressing W spawns a copy of the transition prefab
 * at the world origin and fades it in, and pressing S spawns another copy and fades it out.
 */
using UnityEngine;

public class LogoTransitionTester : MonoBehaviour {

	public GameObject transition;

	void Update () {
		if(Input.GetKeyDown(KeyCode.W)) {
			TransitionIn();
		}

		if(Input.GetKeyDown(KeyCode.S)) {
			TransitionOut();
		}
	}

	private void TransitionIn () {
		// Each key press creates a fresh instance, so pressing repeatedly stacks several
		// transitions at once.
		GameObject instatiatedTransition = Instantiate(transition, Vector3.zero, Quaternion.identity);
		instatiatedTransition.GetComponent<CanvasLogoTransition>().FadeIn(false);
	}

	private void TransitionOut () {
		GameObject instatiatedTransition = Instantiate(transition, Vector3.zero, Quaternion.identity);
		instatiatedTransition.GetComponent<CanvasLogoTransition>().FadeOut(false);
	}
}
