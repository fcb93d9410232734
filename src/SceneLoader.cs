/*
 * Maps each Scenes value to a scene name and loads it by name. An empty name means there is no
 * scene to load, so only a log line is written.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneLoader  {

	public static void LoadScene (Scenes _scene) {
		string _sceneName = GetSceneName (_scene);

		if (_sceneName != string.Empty) {
			SceneManager.LoadScene (_sceneName);
		} else {
			Debug.Log ("Scene Loader: scene loading failed");
		} 
	}

	static string GetSceneName (Scenes _scene) {
		switch (_scene) {
		case Scenes.Gamble:
			{ return "GambleMachine"; }

		case Scenes.GameMode:
			{ return "GameMode scene"; }

		case Scenes.CharactersStore:
			{ return "ItemsStore"; }

		case Scenes.CoinsStore:
			{ return "Coins Store"; }

		case Scenes.EndlessDebriefFullscreen:
			{ return "Debrief_Endless_Fullscreen"; }

		// Gameplay has no fixed name; the name comes from the current level summary.
		case Scenes.Gameplay:
			{ return GetSceneNameUsingSummaryMessage (); }

		case Scenes.Gift:
			{ return "Gift"; }

		case Scenes.EasyLevelsStore:
			{ return "PassableLevelsStore"; }

		case Scenes.HardcoreLevelsStore:
			{ return "HardcoreLevelsStore"; }

		case Scenes.ArcadeLevelsStore:
			{ return "ArcadeLevelsStore"; }

		// Intro maps to an empty name, so LoadScene(Scenes.Intro) logs the failure and loads
		// nothing.
		case Scenes.Intro: 
			{ return string.Empty; }

		case Scenes.PassableDebriefFullscreen:
			{ return "Debrief_Passable_Fullscreen"; }

		case Scenes.Tutorial:
			{ return "Tutorial Screen"; }

		case Scenes.CalmPhoneTutor:
			{ return "CalmPhoneTutorial"; }

		case Scenes.None:
			{ return string.Empty; }

		default:
			{ return string.Empty; }
		}
	}

	/// <summary>
	/// Without a LevelSummaryMessage, the Gameplay request gets an empty name and fails in the same
	/// way.
	/// </summary>
	static string GetSceneNameUsingSummaryMessage () {
		if (LevelSummaryMessage.instance != null) {
			return LevelSummaryMessage.instance.summary.sceneName;
		} else {
			return string.Empty;
		}
	}
		
}
