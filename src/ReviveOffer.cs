using UnityEngine;
using UnityEngine.SceneManagement;

public class ReviveOffer : MonoBehaviour {

	public void Revive () {
		Debug.Log ("Reviveng...");
		// The marker is made before the reload so it carries over into the restarted scene.
		ReviveMessage.Create ();
		RestartLevel ();
	}

	void RestartLevel () {
		// For Passable/Level version of the game
		if (LevelSummaryMessage.instance != null) {
			TransitionController.Instance.SwitchScene (Scenes.Gameplay);

		} else {
			// For Endless version of the game
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); 
		}
	}

}
