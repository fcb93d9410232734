/*
 * Runs the full-screen debriefing after a passable level is finished. Start reads the result
 * passed in by PassableDebriefingMessage and LevelSummaryMessage, turns it into one to three
 * stars, saves the best star count for the level and updates the finished-levels statistics. It
 * then starts a coroutine that reveals the stars, sends flying coins, and finally shows either a
 * rate-us popup or the buttons. The calls in Start must stay in order, because later steps read
 * fields that earlier ones fill in. The button handlers share the isControlEnabled flag so that
 * only one navigation action runs, and canvasCoins counts the coins still flying on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
using CylaLin;
using CylaLin.GameEvents;

public class DebriefPassableFullscreen : MonoBehaviour
{
	/// <summary>
	/// Shared by the button handlers. A handler clears it when it starts a transition, so a second
	/// tap is ignored. Only OnLevelsClosed sets it again.
	/// </summary>
	bool isControlEnabled = true;

	/// <summary>
	/// Animates the coins that fly from a star to the coin label. Its onFinished callback is wired
	/// in Start.
	/// </summary>
	public CanvasTravelingObjectSpawner canvasCoinsSpawner;

	[Header("Stars objects")]
	public GameObject starOne;
	public GameObject starTwo;
	public GameObject starThree;

	[Header("Buttons")]
	public GameObject buttons;
	public GameObject backButton;
	public GameObject rewardedVideoButton;

	[Header("Achievements")]
	public bool isFinishReached;
	public bool isCoinsCollected;

	[Header("Particles")]
	public ParticleSystem starParticles;

	[Header("Info Adverts")]
	public GameObject prefabOfRateUsPopup;

	[Header("Labels")]
	public Text labelOflevelNumber;

	[Header("Events")]
	public GameEvent onPassableDebriefShown;

	[Header("Globals")]
	public BoolParameter isArcadeEnabled;

	/// <summary>
	/// RewardStars fills these from the round result. Star one is always revealed, so it has no
	/// flag.
	/// </summary>
	bool isStarTwoAchieved;
	bool isStarThreeAchieved;
	bool notifyAboutArcadeMode;
	bool askPlayerToRateApp;
	/// <summary>
	/// Both values are read from the save before it is updated, so the reveal coroutine pays coins
	/// only for stars the player did not already have.
	/// </summary>
	bool isBestResultAchievedBefore;
	int starsAchievedBefore;
	bool isBackButtonEnabled;
	/// <summary>
	/// Number of coins still in flight. Spawning coins raises it and each landing lowers it. The
	/// rate-us popup waits for it to reach zero.
	/// </summary>
	int canvasCoins;
	/// <summary>
	/// Value shown on the coin label. It is read before any reward is stored and then counted up
	/// one coin at a time, so the label animates while CoinsStorage already holds the full total.
	/// </summary>
	int playerCoinsAmount;
	/// <summary>
	/// One-based position of the level in the passable sequence. It stays zero when no
	/// LevelSummaryMessage exists.
	/// </summary>
	int levelnumber;




	/// <summary>
	/// Returns to the adventure map through the transition that Modules creates. Control stays off
	/// for the rest of this screen.
	/// </summary>
	public void OnBackButton()
	{
		if (isControlEnabled)
		{
			PlayButtonClickSound();
			isControlEnabled = false;
			// Level Select using Modules
			Modules.instance.InstantiateTransitionBackToAdventure();
		}
	}

	public void OnReplay()
	{
		if (isControlEnabled)
		{
			StopMusic();
			PlayButtonClickSound();
			ReplayUsingLevelSummaryMessage();
			isControlEnabled = false;
		}
	}

	public void OnHeroes()
	{
		if (isControlEnabled)
		{
			PlayButtonClickSound();
			Debug.Log("OnHeroes");
			TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
			isControlEnabled = false;
		}
	}

	public void OnLevels()
	{
		if (isControlEnabled)
		{
			StopMusic();
			PlayButtonClickSound();
			CreateLevelsSelectingMenu();
        }
    }

    /// <summary>
    /// Moves to the next passable level by replacing the LevelSummaryMessage with one for that
    /// level and then switching to Gameplay. When there is no current summary or no next level, it
    /// opens the level menu instead. Control is switched off first, and only the menu path turns it
    /// back on when the menu closes.
    /// </summary>
    public void OnNext()
    {
        if (!isControlEnabled)
        {
            return;
        }
        isControlEnabled = false;
        PlayButtonClickSound();
        StopMusic();
        if (LevelSummaryMessage.instance != null)
        {
            LevelSummary _nextLevelSummary = CylaLin.LevelsSequence.GetNextPassableSummary(LevelSummaryMessage.instance.summary);
            if (_nextLevelSummary != null)
            {
				// The old message object is destroyed immediately rather than at the end of the
				// frame, so it is gone before the next one is created.
				DeleteExistingSummaryMessage();
				LevelSummaryMessage.GenerateLevelSummaryMessage(_nextLevelSummary);
				TransitionController.Instance.SwitchScene(Scenes.Gameplay);
				return;
            }
        }
        CreateLevelsSelectingMenu();
	}
	void StopMusic()
	{
	}

	LevelSummary[] GetCorrectLevelSequence()
	{
		return CylaLin.LevelsSequence.GetPassableLevelsSequence();
	}

	void DeleteExistingSummaryMessage()
	{
		if (LevelSummaryMessage.instance != null)
		{
			DestroyImmediate(LevelSummaryMessage.instance.gameObject);
		}
	}

	/// <summary>
	/// Opens the level menu and keeps the buttons locked until the menu's close delegate calls
	/// OnLevelsClosed. Nothing happens when Modules is missing.
	/// </summary>
	void CreateLevelsSelectingMenu()
	{
		if( Modules.instance != null )
		{
			LevelsSelectingMenu.LevelsMenu _newMenu = Modules.instance.InstantiateLevelsSelectingMenu();
			// when Levels Menu closed, need to enable buttons
			_newMenu.OnCloseDelegate = OnLevelsClosed;
			isControlEnabled = false;
		}
	}

	/// <summary>
	/// Close delegate of the level menu. It gives the buttons back to the player.
	/// </summary>
	void OnLevelsClosed()
	{
		isControlEnabled = true;
	}

	public void OnHome()
	{
		PlayButtonClickSound();
		if (TransitionController.Instance != null)
		{
			TransitionController.Instance.SwitchScene (Scenes.GameMode);
		}
	}

	void PlayTransitionSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayUITransitionWhoosh();
		}
	}

	void PlayButtonClickSound()
	{
		AudioController.instance.PlayUIButtonClick();
	}

	/// <summary>
	/// While a LevelSummaryMessage still exists, switching to Gameplay replays the same level.
	/// Without one, the scene is loaded directly by the name GameplayData returns.
	/// </summary>
	void ReplayUsingLevelSummaryMessage()
	{
		if (LevelSummaryMessage.instance != null)
		{
			TransitionController.Instance.SwitchScene (Scenes.Gameplay);
		}
		else
		{
			SceneManager.LoadScene(GameplayData.instance.GetSceneName());
		}
	}

    /// <summary>
    /// The steps depend on their order. The stars must be set before the rate check, and so must
    /// the level number, which the rate check also reads. The previous star count must be read from
    /// the save before the reveal coroutine uses it. The debriefing message is destroyed only after
    /// all of these have read it.
    /// </summary>
    private void Start()
    {
        HideButtons();
		GetCoinsAmount();
        PlayMusic();
        PlayPopupSound();
        RewardStars();
        ProcessPlayerData();
        ProcessLabelOfLevelNumber();
        ProcessRateAppConditions();
		DestroyMessageObject();
        ShowDebriefing();
        // Wiring the callback after the coroutine has started still works, because the coroutine
        // waits one second before the first coin spawns.
        HandleCanvasCoinsCallback();
        SendAnalytics();
        CallEvents();
    }

	void CallEvents()
	{
		onPassableDebriefShown.OnEvent ();
	}

	void HideButtons()
	{
		buttons.SetActive(false);
		backButton.SetActive(false);
		rewardedVideoButton.SetActive(false);
	}

	void GetCoinsAmount()
	{
		if (CoinsStorage.instance != null)
		{
			playerCoinsAmount = CoinsStorage.instance.GetCoins();
		}
		else
		{
			playerCoinsAmount = 99;
		}
	}

	void HandleCanvasCoinsCallback()
	{
        canvasCoinsSpawner.onFinished = OnCanvasCoinFinished;
	}

	/// <summary>
	/// Called once for each coin that reaches its target. It moves one coin from the in-flight
	/// count to the label. The clamp keeps canvasCoins at zero or above.
	/// </summary>
	void OnCanvasCoinFinished()
	{
		canvasCoins--;
		playerCoinsAmount++;
		if (canvasCoins < 0)
		{
			canvasCoins = 0;
		}
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayCoinCollecting();
		}
		DebriefingCoinsLabel.instance.coinsLabel.text = playerCoinsAmount.ToString();
	}

	void PlayMusic()
	{
		if (Music.Instance)
		{
			Music.Instance.PlayDynamicMusic();
		}
	}


    private void PlayPopupSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayDebriefPassableFullPopup();
        }

    }

    /// <summary>
    /// Without a debriefing message, all three stars are granted.
    /// </summary>
    private void RewardStars()
    {
        if (PassableDebriefingMessage.instance != null)
        {
            RewardStarsUsingMessageObject();
        }
        else
        {
            RewardDefaultStars();
        }
    }

    void RewardStarsUsingMessageObject()
    {
        // Bad gives star one only, Regular adds star two, and Best adds star three as well.
        switch (PassableDebriefingMessage.instance.coinsResult)
        {
            case PassableLevelResult.Bad:
                isStarTwoAchieved = false;
                isStarThreeAchieved = false;
                break;

            case PassableLevelResult.Regular:
                isStarTwoAchieved = true;
                isStarThreeAchieved = false;
                break;

            case PassableLevelResult.Best:
                isStarTwoAchieved = true;
                isStarThreeAchieved = true;
                break;
        }
    }

    void RewardDefaultStars()
    {
        isStarTwoAchieved = true;
        isStarThreeAchieved = true;
    }

    /// <summary>
    /// Runs only when both messages exist. With an existing save, it records the previous star
    /// count and keeps the higher of the stored and new star counts. Without a save, it builds a
    /// new record from this round. In both cases the record is saved under the level's filename.
    /// </summary>
    void ProcessPlayerData()
    {
        if (IsLinkingMessagesExist())
        {
			string _levelSummaryFilename = LevelSummaryMessage.instance.summary.filename;
			AdventureLevelSerializableData _levelSaveData = AdventureLevelSerializableData.Load(_levelSummaryFilename);
            AdventureLevelSerializableData _dataForSave = new AdventureLevelSerializableData();
            if (_levelSaveData != null)
            {
                isBestResultAchievedBefore = IsBestResultAchievedBefore(_levelSaveData);
				starsAchievedBefore = _levelSaveData.starsAchieved;
                AddFinishedLevelToPlayerStatistics(_levelSaveData);
                _dataForSave = UpdateSerializableData(_levelSaveData);
            }
            else
            {
                // The freshly created record goes through the first-completion check before
                // CreateSerializableData's result replaces it.
                AddFinishedLevelToPlayerStatistics(_dataForSave);
                _dataForSave = CreateSerializableData();
            }

            AdventureLevelSerializableData.Save(_dataForSave, _levelSummaryFilename);
        }
    }

    bool IsLinkingMessagesExist()
    {
        if (LevelSummaryMessage.instance != null && PassableDebriefingMessage.instance != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Three stars is the highest result, so a count above two means the best result was already
    /// reached.
    /// </summary>
    bool IsBestResultAchievedBefore(AdventureLevelSerializableData _levelData)
    {
        if (_levelData.starsAchieved > 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A stored count of zero means the level was never finished, so the finished-levels counter
    /// rises only on the first completion. For example, a level saved with 2 stars adds nothing.
    /// </summary>
    void AddFinishedLevelToPlayerStatistics(AdventureLevelSerializableData _levelData)
    {
        if (_levelData.starsAchieved == 0)
        {
            EditPlayerStatistics();
        }
    }

    void EditPlayerStatistics()
    {
        StatisticsSerializableData _statisticsData = PlayerStatistics.GetData();
        if (_statisticsData != null)
        {
            _statisticsData.SetLevelsFinishedCount(_statisticsData.GetLevelsFinishedCount() + 1);
			ProcessAdvertsConditions(_statisticsData);
			PlayerStatistics.Save(_statisticsData);
        }
		else
		{
			Debug.Log("Player Statistics Data not found");
		}
    }

    /// <summary>
    /// Raises notifyAboutArcadeMode at most once. This happens only while arcade mode is still
    /// locked, enough levels are finished, and the player has not been notified yet. The notified
    /// mark is then written into the statistics, which the caller saves.
    /// </summary>
    void ProcessAdvertsConditions(StatisticsSerializableData _statisticsData)
    {
        if (!_statisticsData.IsArcadeModeUnlocked())
        {
            if (_statisticsData.IsFinishedLevelsEnoughtForArcadeMode())
            {
                if (!_statisticsData.IsPlayerNotifiedAboutArcadeMode())
                {
                    notifyAboutArcadeMode = true;
                    _statisticsData.IsPlayerNotifiedAboutArcadeMode(true);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the best result and marks the level unlocked. For example, a saved 3 with a new 2
    /// stays 3, while a saved 1 with a new 2 becomes 2.
    /// </summary>
    AdventureLevelSerializableData UpdateSerializableData(AdventureLevelSerializableData _dataForUpdate)
    {
        int _starsCount = GetRoundResultStarsCount();
        _dataForUpdate.isUnlocked = true;
        if (_starsCount > _dataForUpdate.starsAchieved)
        {
            _dataForUpdate.starsAchieved = _starsCount;
        }

        return _dataForUpdate;
    }

    AdventureLevelSerializableData CreateSerializableData()
    {
        AdventureLevelSerializableData _newData = new AdventureLevelSerializableData();
        _newData.isUnlocked = true;
        _newData.starsAchieved = 1;
        _newData.starsAchieved = GetRoundResultStarsCount();

        return _newData;
    }

    /// <summary>
    /// Bad gives 1, Regular 2 and Best 3. Any other value counts as 1, so a finished level is never
    /// stored with zero stars.
    /// </summary>
    int GetRoundResultStarsCount()
    {
        switch (PassableDebriefingMessage.instance.coinsResult)
        {
            case PassableLevelResult.Bad:
                return 1;

            case PassableLevelResult.Regular:
                return 2;

            case PassableLevelResult.Best:
                return 3;

            default:
                return 1;
        }
    }

    /// <summary>
    /// Asks for the rate prompt only after a three-star result, when the app is not rated yet, the
    /// level is the fourth or later in the sequence, and the launch count has reached
    /// RateAppShownAt. For example, level 5 with 10 launches and a threshold of 8 asks.
    /// </summary>
    void ProcessRateAppConditions()
    {
        if (!IsPlayerGotBestResult())
        {
            return;
        }

        StatisticsSerializableData _data = PlayerStatistics.GetData();

        if (_data != null)
        {
            if (!_data.IsAppRated)
            {
				Debug.Log("LEVEL NUMBER: " + levelnumber.ToString());
				if (levelnumber > 3)
				{
					if (_data.GetAmountOfLaunches() >= _data.RateAppShownAt)
					{
						askPlayerToRateApp = true;
					}
				}
            }
        }
    }

    bool IsPlayerGotBestResult()
    {
        if (isStarThreeAchieved)
        {
            return true;
        }

        return false;
    }

    void DestroyMessageObject()
    {
        if (PassableDebriefingMessage.instance != null)
        {
            Destroy(PassableDebriefingMessage.instance.gameObject);
        }
    }

    void ShowDebriefing()
    {
        StartCoroutine(Coroutine_RewardStars());
    }

    void SendAnalytics()
	{
	}


	/// <summary>
	/// The sequence index is zero-based, so index 0 is shown as level 1.
	/// </summary>
	void ProcessLabelOfLevelNumber()
	{
		if (LevelSummaryMessage.instance != null)
		{
			int _passableIndex = CylaLin.LevelsSequence.GetPassableLevelIndex(LevelSummaryMessage.instance.summary);
			labelOflevelNumber.text = (_passableIndex + 1).ToString();
			levelnumber = _passableIndex + 1;
		}
	}

    /// <summary>
    /// Reveals the stars one after another: star one after a second, and each further star 0.3
    /// seconds later. Coins are paid only for stars above starsAchievedBefore: 3 for star one, 7
    /// for star two and 15 for star three. For example, a first result of Best pays 25, while
    /// improving from one star to three pays 22. After the last star it hands over to
    /// ProcessAfterRewardingAction.
    /// </summary>
    IEnumerator Coroutine_RewardStars()
    {
        yield return new WaitForSeconds(1.0f);
        starOne.SetActive(true);
        BurstParticles(starOne.transform.position);
        PlayStarRewardSound();
        if (starsAchievedBefore < 1)
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayTravelingCoinsSpawn();
            }
            yield return new WaitForSeconds(0.1f);

            RewardCoinsFromObject(starOne.transform, 3);
        }

        float _interval = 0.3f;

        if (isStarTwoAchieved)
        {
            yield return new WaitForSeconds(_interval);
            starTwo.SetActive(true);
            BurstParticles(starTwo.transform.position);
            PlayStarRewardSound();

            if (starsAchievedBefore < 2)
            {
                if (AudioController.instance != null)
                {
                    AudioController.instance.PlayTravelingCoinsSpawn();
                }
                yield return new WaitForSeconds(0.1f);

                RewardCoinsFromObject(starTwo.transform, 7);
            }
        }

        if (isStarThreeAchieved)
        {
            yield return new WaitForSeconds(_interval);
            starThree.SetActive(true);
            BurstParticles(starThree.transform.position);
            PlayStarRewardSound();

            if (starsAchievedBefore < 3)
            {
                if (AudioController.instance != null)
                {
                    AudioController.instance.PlayTravelingCoinsSpawn();
                }
                yield return new WaitForSeconds(0.1f);
                RewardCoinsFromObject(starThree.transform, 15);
            }
        }

        ProcessAfterRewardingAction();

        yield return null;
    }

    /// <summary>
    /// The coins are stored and saved at once, while the spawner only animates them. canvasCoins
    /// tracks how many of the animated coins are still in flight.
    /// </summary>
    void RewardCoinsFromObject(Transform _transform, int _count)
    {
        canvasCoins += _count;
        canvasCoinsSpawner.startPoint = _transform;
        canvasCoinsSpawner.SpawnObjectsCircular(_count, 150f);

        if (CoinsStorage.instance != null)
        {
            CoinsStorage.instance.AddCoins(_count);
            CoinsStorage.instance.Save();
        }
    }

    void PlayStarRewardSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayDebriefPassableFullStarReward();
        }
    }

    /// <summary>
    /// All the stars share one particle system, so it is moved to each star before it emits.
    /// </summary>
    void BurstParticles(Vector3 position)
    {
        starParticles.transform.position = position;
        starParticles.Emit(15);
    }

    /// <summary>
    /// Afterwards either the rate-us popup or the buttons appear. In the popup case, the buttons
    /// wait until the popup is destroyed.
    /// </summary>
    void ProcessAfterRewardingAction()
    {
        SDKManager.Instance.Native(AdFormat.Interstitial);
        if (askPlayerToRateApp)
            ShowRateUsPopup();
        else
            ShowDefaultButtons();
    }






    void ShowRateUsPopup()
    {
        StartCoroutine(Coroutine_RateUsPopup());
    }

    /// <summary>
    /// Checks canvasCoins every 0.1 seconds until it reaches zero, then waits half a second more
    /// before creating the popup. The buttons are shown through the popup's onDestroy delegate when
    /// it closes.
    /// </summary>
    IEnumerator Coroutine_RateUsPopup()
    {
        while (canvasCoins > 0)
        {
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.5f);

        GameObject _instance = GameObject.Instantiate(prefabOfRateUsPopup, Vector3.zero, Quaternion.identity);

        IDestroyingDelegate _delegate = _instance.GetComponent<IDestroyingDelegate>();
        if (_delegate != null)
        {
            _delegate.onDestroy = ShowDefaultButtons;
        }

        yield return null;
    }

    IEnumerator CoroutineDelayedInterstitial()
	{
		while(canvasCoins > 0)
		{
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.3f);

		yield return null;
	}

	public void OnInterstitialClosed()
	{
		ShowDefaultButtons();
	}



    void ShowDefaultButtons()
    {
        StartCoroutine(Coroutine_ShowButtons());
    }

    /// <summary>
    /// Shows the button row half a second after the call. The back button appears only when the
    /// arcade global is off.
    /// </summary>
    IEnumerator Coroutine_ShowButtons()
    {
        yield return new WaitForSeconds(0.5f);
		PlayButtonsPopupSound();
        buttons.SetActive(true);
        ShowBackButton();
        ProcessRewardedVideoButton();

        yield return null;
    }

    void ProcessRewardedVideoButton()
    {
    }

    void ShowBackButton()
    {
        if (!isArcadeEnabled.value)
        {
            backButton.SetActive(true);
        }
    }

	void PlayButtonsPopupSound()
	{
		if (AudioController.instance != null)
		{
			AudioController.instance.PlayDebriefPassableButtonsPopup();
		}
	}





    private void Update()
    {
        ExitByEscape();
    }

	void ExitByEscape()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}
}
