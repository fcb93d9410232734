using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Runs the character store screen. Awake registers the singleton and caches a title sound. Start
/// plays the transition whoosh, jumps the sliding store to the character named by AvatarMessage,
/// shows the coin balance and starts title music. The home button and Escape both play a click and
/// start the transition back to arcade, while the coins button opens the coins store scene with an
/// entry marker. Kits add themselves to characterKits and call OnNotEnoughtEggs when a purchase is
/// refused.
/// </summary>
public class CharactersStore : MonoBehaviour
{
	public static CharactersStore instance;

	/// <summary>
	/// The coins user interface component.
	/// </summary>
	public CharactersStoreCoinsUI coinsUiComponent;
	/// <summary>
	/// The coins user interface label.
	/// </summary>
	public Text coinsUILabel;
	public GameObject buttonsManager;
    public GameObject swipesManager;

	public List<CharactersStoreKit> characterKits;

    Sound soundTitleMusic;

    /// <summary>
    /// Turning off both input managers blocks button and swipe input until EnableControl turns them
    /// back on.
    /// </summary>
    public void DisableControl()
    {
        buttonsManager.SetActive(false);
        swipesManager.SetActive(false);
    }

    public void EnableControl()
    {
        buttonsManager.SetActive(true);
        swipesManager.SetActive(true);
    }

	void Awake()
	{
		Singleton ();
        CacheSounds();
	}

	void Singleton()
	{
		if (instance == null) 
		{
			instance = this;
		}
	}

    void CacheSounds()
    {
        if (AudioController.instance == null)
            return;

        soundTitleMusic = AudioController.instance.FindSoundByName("MusicTitle");
    }

	void Start ()
	{
        ProcessAudioOnCharaterStoreStart ();
		// Relies on CharactersStorage having built sortedCharactersList in its Awake, which Unity
		// runs before any Start in the same scene.
		ApplyBookmark ();
        UpdateCoinsUI ();
        PlayTitleMusic ();
        SendAnalytics();
	}

    void PlayTitleMusic()
    {
        // The check is on AudioController, not on Music.Instance.
        if (AudioController.instance == null)
            return;

        Music.Instance.PlayTitleMusic();
    }

    void SendAnalytics()
    {

    }

	void ProcessAudioOnCharaterStoreStart()
	{
		if (AudioController.instance != null) 
		{
			AudioController.instance.PlayTransitionWhoosh ();
		}
	}

	void ApplyBookmark()
	{
		if (AvatarMessage.instance != null) {
			SlidingStore.instance.GoToIndex (GetStoreIndexOfCharacter (AvatarMessage.instance.character));
		}
	}

	/// <summary>
	/// Returns the position in the sorted store list, or 0 when the character is absent. In that
	/// case the store opens on the first kit, which is a purchased one if any exist.
	/// </summary>
	int GetStoreIndexOfCharacter(Characters.UniqueCharacter _character)
	{
		for (int i = 0; i < CharactersStorage.instance.sortedCharactersList.Count; ++i) {
			if (CharactersStorage.instance.sortedCharactersList [i].uniqCharacter == _character)
				return i;
		}

		return 0;
	}

	/// <summary>
	/// Reads the coins data.
	/// </summary>
	/// <returns>The coins data.</returns>
	int ReadCoinsData()
	{
		if (CoinsStorage.instance != null) 
		{
			return CoinsStorage.instance.GetCoins ();
		}
		else 
		{
			CoinsStorage.Create ();
			// This second read depends on Create having set CoinsStorage.instance.
			return CoinsStorage.instance.GetCoins ();
		}
	}

	public void UpdateCoinsUI()
	{
		int coins = ReadCoinsData ();
		coinsUILabel.text = coins.ToString ();
	}

	/// <summary>
	/// Raises the not enought eggs event.
	/// </summary>
	public void OnNotEnoughtEggs()
	{
		coinsUiComponent.OnNotEnoughtCoins ();
	}

	/// <summary>
	/// Raises the home button event.
	/// </summary>
	public void OnHomeButton()
	{
        Modules.instance.InstantiateTransitionBackToArcade();
        ProcessSoundOnExit ();
	}

	/// <summary>
	/// Raises the coins button event.
	/// </summary>
	public void OnCoinsButton()
	{
        GoToCoinsStore ();
	}
    void GoToCoinsStore()
    {
        ButtonClickSound ();
        // Marks CharactersStore as the entry point before the scene switch.
        CoinsStoreMessage.CreateMessage (CoinsStoreEntry.CharactersStore);
		TransitionController.Instance.SwitchScene (Scenes.CoinsStore);
    }

    void ButtonClickSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void ProcessSoundOnExit()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

	void LoadLevelUsingLevelSummaryMessage()
	{
		if (LevelSummaryMessage.instance != null) 
		{
			TransitionController.Instance.SwitchScene (Scenes.Gameplay);
		}
	}

    public void OnSwipeSound()
    {
        AudioController.instance.PlaySwipe();
    }

    void Update()
    {
        BackByEscapeButton();
    }

	/// <summary>
	/// Polled every frame from Update, so Escape behaves exactly like the home button.
	/// </summary>
	void BackByEscapeButton()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			OnHomeButton ();
		}
	}
}
