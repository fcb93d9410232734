using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CylaLin;
using CylaLin.GameEvents;

public class AdventureNavigationMenu : MonoBehaviour
{
	/// <summary>
	/// False until the fade-in animation calls OnFadedIn, so taps during fade-in are ignored.
	/// </summary>
	private bool isEnabled;
	public Animator animatorComponent;

	public GameObject characterNotification;

	public GameEvent onMenuButton;

	private bool isGameOverMode;

	// -------------------------------------------
	// Generic methods
	public void ModifyMenuForGameOver()
	{
		isGameOverMode = true;
	}

	public void OnFadedIn ()
	{
		isEnabled = true;
	}

	/// <summary>
	/// Called at the end of the fade-out animation.
	/// </summary>
	public void OnFadedOut ()
	{
		Destroy (gameObject);
	}

	// -------------------------------------------
	// Play
	public void OnPlay ()
	{
		if (!isEnabled) {
			return;
		}

		PlayButtonSound ();
		onMenuButton.OnEvent ();

		// In game-over mode Play restarts the level instead of starting the next one.
		if (isGameOverMode) {
			RestartLevel ();
		} else {
			StopMusic ();

			// An existing summary (a store card's, the last level played) is kept; a new one is made
			// only when none exists or the start's endless one is left.
			if (LevelSummaryMessage.instance == null || LevelSummaryMessage.instance.summary == MonoInitializator.startSummary) {
				GenerateSummaries ();
			}
			// The level is entered as a round, not as a title (as a levels menu item does).
			if (MonoInitializator.instance != null) {
				MonoInitializator.instance.statement = MonoEnumState.Next;
			}

			TransitionController.Instance.SwitchScene (Scenes.Gameplay);
			HideBanner ();
		}
	}

	private void HideBanner()
	{
		
	}

	private void ShowBanner()
	{
		
	}

	private void RestartLevel ()
	{
		// With a summary the switch goes through the transition; otherwise the active scene is
		// reloaded by build index.
		if (LevelSummaryMessage.instance != null) {
			TransitionController.Instance.SwitchScene (Scenes.Gameplay);
		} else {
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}
	}

	private void StopMusic ()
	{
		Music.Instance.StopDynamicMusic ();
		Music.Instance.StopTitleMusic ();
	}

	private void DestroyLevelSummaries ()
	{
		if (LevelSummaryMessage.instance != null) {
			LevelSummaryMessage.instance.DeleteInstance ();
		}
	}

	private void GenerateSummaries ()
	{
		LevelSummaryMessage.GenerateLevelSummaryMessage (GetCorrectLevel ());
	}

	/// <summary>
	/// Returns the first passable level not yet passed (no save file, or one written on unlock
	/// with no stars), or the last level when every level is passed.
	/// </summary>
	private LevelSummary GetCorrectLevel ()
	{
		LevelSummary[] _levels = LevelsSequence.GetPassableLevelsSequence ();
		foreach (var l in _levels) {
			AdventureLevelSerializableData _data = AdventureLevelSerializableData.Load (l.filename);
			if (_data == null || _data.starsAchieved == 0) {
				return l;
			}
		}
		return _levels [_levels.Length - 1];
	}

	// -------------------------------------------
	// Levels
	public void OnLevels ()
	{
		if (isEnabled) {
			PlayButtonSound ();
			onMenuButton.OnEvent ();
			// Stays disabled while the levels menu is open; OnLevelsMenuClosed re-enables it.
			isEnabled = false;

			Modules.instance.InstantiateLevelsSelectingMenu ().OnCloseDelegate = OnLevelsMenuClosed;

			PlayDynamicMusic ();
			HideBanner ();

		}
	}

	private void PlayDynamicMusic()
	{
		Music.Instance.PlayDynamicMusic ();
	}

	private void PlayGameplayMusic()
	{
		if (AudioController.instance != null) {
			Music.Instance.PlayGameplayMusic ();
		}
	}

	private void OnLevelsMenuClosed ()
	{
		isEnabled = true;
		ShowBanner ();
	}

	// -------------------------------------------
	// Characters
	public void OnCharacters ()
	{
		if (isEnabled) {
			PlayButtonSound ();
			onMenuButton.OnEvent ();
			TransitionController.Instance.SwitchScene (Scenes.CharactersStore);
			isEnabled = false;
			HideBanner ();
		}
	}

	// -------------------------------------------
	// Settings
	public void OnSettings ()
	{
		if (isEnabled) {
			PlayButtonSound ();
			onMenuButton.OnEvent ();
			// Re-enabled only when the settings menu invokes OnSettingsMenuClosed.
			isEnabled = false;

			Modules.instance.InstantiateSettingsMenu ().OnDestroy = OnSettingsMenuClosed;

		}
	}

	private void OnSettingsMenuClosed ()
	{
		isEnabled = true;
	}

	// -------------------------------------------
	private void Start ()
	{
		HideObjects ();
		ProcessAvailableCharacters ();
	}

	private void HideObjects ()
	{
		characterNotification.SetActive (false);
	}

	private void ProcessAvailableCharacters ()
	{
		// When either store is missing the notification stays hidden.
		if (Characters.Storage.Instance == null || CoinsStorage.instance == null) {
			return;
		}

		CharactersStoreKit [] characters = Characters.Storage.Instance.characters;
		List<Characters.CharacterRarity> unpurchasedRarities = new List<Characters.CharacterRarity> ();

		for (int i = 0; i < characters.Length; i++) {
			// Social characters are unlocked by following, not bought with coins.
			if (!characters[i].IsPurchased () && !characters[i].isSocial) {
				unpurchasedRarities.Add (characters [i].characterRarity);
			}
		}

		// Starts above any balance, so with every character bought the badge stays hidden.
		int minimalPrice = int.MaxValue;
		foreach (Characters.CharacterRarity rarity in unpurchasedRarities) {
			int price = Characters.Prices.Get (rarity);
			if (price < minimalPrice) {
				minimalPrice = price;
			}
		}

        // E.g. cheapest unbought price 500 and 600 coins shows the badge.
        if (CoinsStorage.instance.GetCoins() >= minimalPrice)
        {
			characterNotification.SetActive (true);
        }
	}

	public void HideMenu ()
	{
		// Disabled before the hide animation so no button acts during it.
		isEnabled = false;
		animatorComponent.SetTrigger ("hide");
	}

	// -------------------------------------------
	private void PlayButtonSound ()
	{
		if (AudioController.instance != null) {
			AudioController.instance.PlayUIButtonClick ();
		}
	}
}
