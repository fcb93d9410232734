/*
 * Sets up the title screen. It plays title music when audio exists, opens the everyday reward, and
 * fills a completion bar from the level saves. The navigation menu appears only after the reward
 * closes (0.3 s) or is cancelled (0.5 s), or at once when no Modules instance exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CylaLin;

public class AdventureTitle : MonoBehaviour
{
	public GameObject navigationMenu;
	public UnityEngine.UI.Image completionBar;

	// -------------------------------------------
	private void Start ()
	{
		ProcessMusic ();
		ProcessScenario ();

		if (Modules.instance != null)
			Modules.instance.InstantiateTransitionBackToArcadeOut ();

		ProcessCompletionBar ();
	}

	private void ProcessMusic ()
	{
		if (AudioController.instance != null) {
			Music.Instance.PlayTitleMusic ();
		}
	}

	// -------------------------------------------
	private void ProcessScenario ()
	{
		SpawnEverydayReward ();
	}

	private void SpawnEverydayReward ()
	{
		if (Modules.instance == null) {
			SpawnNavigationMenu ();
			return;
		}

		EverydayReward.Client c = Modules.instance.InstantiateEverydayReward ();
		c.OnRewardComplete = OnEverydayRewardClosed;
		c.OnRewardCancelled = OnEverydayRewardCancelled;
	}

	private void ProcessCompletionBar()
	{
		// Fraction of passable levels passed (saved with a star), e.g. 3 of 12 gives 0.25.
		int levelsCount = LevelsSequence.GetPassableLevelsSequence ().Length;
		int validFileCount = 0;

		// Each level's save file is loaded; a file with zero stars, like a missing file, does not
		// count.
		foreach (LevelSummary l in LevelsSequence.GetPassableLevelsSequence()) {
			AdventureLevelSerializableData _data = AdventureLevelSerializableData.Load (l.filename);
			if (_data != null && _data.starsAchieved > 0) {
				validFileCount++;
			}
		}

		// The float cast avoids integer division, which would give 0 for 3 of 12. An empty level
		// list gives 0/0, which is NaN.
		float progress = validFileCount / (float)levelsCount;

		completionBar.fillAmount = progress;
	}

	private void OnEverydayRewardClosed ()
	{
		StartCoroutine (CoroutineSpawnNavigationMenu (0.3f));
	}

	private void OnEverydayRewardCancelled ()
	{
		StartCoroutine (CoroutineSpawnNavigationMenu (0.5f));
	}

	private IEnumerator CoroutineSpawnNavigationMenu (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		SpawnNavigationMenu ();
		yield return null;
	}

	private void SpawnNavigationMenu ()
	{
		Instantiate (navigationMenu);
	}
}
