/*
 * Drives the small debriefing panel for passable levels. A single instance hides its panel and
 * buttons in Awake, decides in Start whether the Next button is open, locked or purchasable, and
 * reveals the panel and then each button when Show is called. The Next button opens freely when
 * the current level already has stars or the next level is unlocked. Otherwise, unless a
 * DisableSkipLevel instance exists, the player may buy the next level for its price if they have
 * enough coins. OnNext stores the next level in _nextLevelSummary, which the purchase confirmation
 * reuses later, and the other handlers switch scenes and turn off input by deactivating
 * buttonsManagerObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebriefPassableLite : MonoBehaviour
{
    /// <summary>
    /// Set by the first copy to wake. Any later copy destroys itself at once.
    /// </summary>
    public static DebriefPassableLite instance;

    [Header("Objects")]
    public GameObject confirmButtonAnimation;
    public AlignObjectWithTextMesh priceLabelAlignment;
    public TextMesh priceLabel;
    public Animation panelAnimation;
    public List<GameObject> buttons;
    public GameObject buttonsManagerObject;
    public GameObject optionsPrefab;

    [Header("Time intervals")]
    public float intervalAfterPanel;
    public float intervalBetweenButtons;

    [Header("Next button")]
    public SpriteRenderer nextBtnSpriteRenderer;
    public Button3DSwapObject nextButtonComponent;
    public Sprite activeNextSprite;
    public Sprite inactiveNextSprite;

    /// <summary>
    /// Set only when skipping is allowed and the player can afford the next level. OnNext then asks
    /// for confirmation instead of loading the level directly.
    /// </summary>
    int priceForNextLevel = 0;
    bool allowPurchaseNextLevel = false;





    /// <summary>
    /// Kept so that Hide can stop a reveal that is still running.
    /// </summary>
    IEnumerator show_common_coroutine;







    private void Awake()
    {
        Singleton();
        // Everything stays hidden until Show is called. A destroyed copy has nothing left to hide.
        if (instance == this)
        {
            ObjectsHideAll();
        }
    }

    /// <summary>
    /// The duplicate is removed during Awake with DestroyImmediate, so its Start never runs.
    /// </summary>
    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void Start()
    {
        PlayDebriefPopupSound();
        ConfigureNextButton();
    }

    /// <summary>
    /// An already finished level or an unlocked next level opens the button with its active sprite.
    /// Otherwise the button is locked. It can then become clickable only through the purchase path,
    /// which keeps the inactive sprite but shows the price.
    /// </summary>
    void ConfigureNextButton()
    {
        if (IsLevelFinished() || IsNextLevelUnlocked())
        {
            UnlockNextButton();
            HidePriceLabel();

            return;
        }
        
        LockNextButton();

        if (IsSkipLevelEnabled())
        {
            TryAssignPriceForNextLevel();
        }
        else
        {
            HidePriceLabel();
        }
    }

    /// <summary>
    /// Skipping is allowed unless a DisableSkipLevel instance exists.
    /// </summary>
    bool IsSkipLevelEnabled()
    {
        if (DisableSkipLevel.instance == null)
        {
            return true;
        }

        Debug.Log("skipping level disabled");
        return false;
    }

    /// <summary>
    /// The price label and purchase flag are set only when a next level exists and the stored coins
    /// cover its price. For example, 120 coins against a price of 100 allows the purchase, while 80
    /// does not.
    /// </summary>
    void TryAssignPriceForNextLevel()
    {
        LevelSummary nextLevelSummary = GetNextLevelSummary();
        if (nextLevelSummary != null)
        {
            priceForNextLevel = nextLevelSummary.price;

            if (CoinsStorage.instance.GetCoins() >= priceForNextLevel)
            {
                ShowPriceLabel(priceForNextLevel.ToString());
                allowPurchaseNextLevel = true;
                ActivateNextButton();
                return;
            }
        }

        HidePriceLabel();
    }

    void HidePriceLabel()
    {
        priceLabelAlignment.gameObject.SetActive(false);
    }

    void ShowPriceLabel(string _price)
    {
        AssignPriceToLabel(_price);
        AlignPriceLabelWithIcon();
    }

    void AssignPriceToLabel(string _price)
    {
        priceLabel.text = _price;
    }

    void AlignPriceLabelWithIcon()
    {
        priceLabelAlignment.Align();
    }

    void ActivateNextButton()
    {
        nextButtonComponent.isActive = true;
    }

    bool IsLevelFinished()
    {
        if (LevelSummaryMessage.instance != null)
        {
            AdventureLevelSerializableData _level = AdventureLevelSerializableData.Load(LevelSummaryMessage.instance.summary.filename);
            if (_level != null)
            {
                if (_level.starsAchieved > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    bool IsNextLevelUnlocked()
    {
        LevelSummary nextLevelSummary = GetNextLevelSummary();
        if (nextLevelSummary != null)
        {
            AdventureLevelSerializableData _level = AdventureLevelSerializableData.Load(nextLevelSummary.filename);
            if (_level != null)
            {
                if (_level.isUnlocked)
                {
                    return true;
                }
            }
        }

        return false;
    }

    void UnlockNextButton()
    {
        nextBtnSpriteRenderer.sprite = activeNextSprite;
        nextButtonComponent.isActive = true;
    }

    void LockNextButton()
    {
        nextBtnSpriteRenderer.sprite = inactiveNextSprite;
        nextButtonComponent.isActive = false;
    }

    void PlayDebriefPopupSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }

    void ObjectsHideAll()
    {
        panelAnimation.gameObject.SetActive(false);
        foreach (GameObject _button in buttons)
        {
            _button.SetActive(false);
        }
    }

    public void Show()
    {
        show_common_coroutine = Showing_Coroutine();
        StartCoroutine(show_common_coroutine);
    }

    /// <summary>
    /// The panel appears first. Each button then appears after intervalAfterPanel plus one
    /// intervalBetweenButtons per earlier button, in list order.
    /// </summary>
    IEnumerator Showing_Coroutine()
    {

        // - panel showing
        panelAnimation.gameObject.SetActive(true);

        yield return new WaitForSeconds(intervalAfterPanel);
        foreach (GameObject _button in buttons)
        {
            _button.SetActive(true);
            yield return new WaitForSeconds(intervalBetweenButtons);
        }

        yield return null;
    }

    public void EnableControl()
    {
        buttonsManagerObject.SetActive(true);
    }

    public void DisableControl()
    {
        buttonsManagerObject.SetActive(false);
    }

    /// <summary>
    /// The stored coroutine is stopped first, so a half-finished reveal cannot turn buttons back on
    /// after they are hidden.
    /// </summary>
    public void Hide()
    {
        if (show_common_coroutine != null)
        {
            StopCoroutine(show_common_coroutine);
        }

        panelAnimation.gameObject.SetActive(false);

        foreach (GameObject _button in buttons)
        {
            _button.SetActive(false);
        }
    }

    /// <summary>
    /// Filled by OnNext and read later by OnConfirmPurchaseLevelButton and LoadNextLevel.
    /// </summary>
    LevelSummary _nextLevelSummary;

    public void OnNext()
    {
        PlayButtonSound();
        _nextLevelSummary = GetNextLevelSummary();
        if (_nextLevelSummary != null)
        {
            if (allowPurchaseNextLevel)
            {
                ShowConfirmButton();
            }
            else
            {
                LoadNextLevel();
            }
        }
        else
        {
            Debug.Log("This level is the last");
            GoToPassableLevelsStore();
        }
    }

	void ShowConfirmButton()
	{
		confirmButtonAnimation.SetActive(true);
	}

	/// <summary>
	/// Spends the price, marks the next level unlocked in its save, and loads it. Input is then
	/// switched off.
	/// </summary>
	public void OnConfirmPurchaseLevelButton()
	{
		SpendCoins(_nextLevelSummary.price);
		UnlockNextLevel(_nextLevelSummary);
		PlayPurchasingSound();
		LoadNextLevel();
		DisableControl();
	}

    /// <summary>
    /// The current summary object is destroyed immediately, so the new one for _nextLevelSummary
    /// replaces it before the scene switch. The store bookmark is advanced afterwards.
    /// </summary>
    void LoadNextLevel()
    {
        DeleteExistingSummaryMessage();
        LevelSummaryMessage.GenerateLevelSummaryMessage(_nextLevelSummary);
        TransitionController.Instance.SwitchScene(Scenes.Gameplay);
		MoveBookmarkToNextItem();
    }

    void SpendCoins(int _coinsToSpend)
    {
        CoinsStorage.instance.SpendCoins(_coinsToSpend);
        UpdateUiCoins();
    }

    void UpdateUiCoins()
    {
        if (CoinsUIGameplay.instance != null)
        {
            CoinsUIGameplay.instance.UpdateUI(true);
        }
    }

    /// <summary>
    /// Builds a new record with isUnlocked set and saves it, instead of loading and editing the
    /// level's existing data.
    /// </summary>
    void UnlockNextLevel(LevelSummary _level)
    {
        AdventureLevelSerializableData _data = new AdventureLevelSerializableData();
        _data.isUnlocked = true;
        AdventureLevelSerializableData.Save(_data, _level.filename);
    }

    void PlayPurchasingSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayCashPurchasingSuccess();
        }
    }

    /// <summary>
    /// Returns null when no PassableStoreBookmark exists or when the current level is the last one.
    /// For example, in a sequence of 5 the level at index 4 gives index 5, which is out of range. A
    /// filename that is not in the sequence leaves the index at 0, so the first level is returned.
    /// </summary>
    LevelSummary GetNextLevelSummary()
    {
        if (PassableStoreBookmark.instance != null)
        {
            LevelSummary[] _levelSummaries = GetCorrectLevelSequence();

			string _lastLevelFilename = LevelSummaryMessage.instance.summary.filename;
            int _summaryIndex = 0;
            int _nextItemIndex = 0;
            foreach (LevelSummary _level in _levelSummaries)
            {
                if (_level.filename == _lastLevelFilename)
                {
                    Debug.Log("this level index is: " + _summaryIndex.ToString());
                    Debug.Log("name is: " + _levelSummaries[_summaryIndex].debriefName);
                    _nextItemIndex = _summaryIndex + 1;
                    break;
                }
                
                _summaryIndex++;
            }

            if (_levelSummaries.Length > _nextItemIndex)
            {
                return _levelSummaries[_nextItemIndex];
            }
        }

        return null;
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

	void MoveBookmarkToNextItem()
	{
		if(PassableStoreBookmark.instance != null)
		{
			PassableStoreBookmark.instance.GoNextItem();
		}
	}

    public void OnReplay()
    {
        AudioController.instance.PlayUIButtonClick();
        RestartSceneUsingLevelSummaryMessage();
        DisableControl();
    }

    /// <summary>
    /// Without a LevelSummaryMessage, the active scene is reloaded by its build index.
    /// </summary>
    void RestartSceneUsingLevelSummaryMessage()
    {
        if (LevelSummaryMessage.instance != null)
        {
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void OnHeroes()
    {
        AudioController.instance.PlayUIButtonClick();
        GoToCharactersStore();
		DisableControl();
    }

    void GoToCharactersStore()
    {
        if (TransitionController.Instance != null)
        {
            TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
        }
    }

    public void OnLevels()
    {
        AudioController.instance.PlayUIButtonClick();
        GoToPassableLevelsStore();
		DisableControl();
    }

    /// <summary>
    /// Needs both the transition controller and the bookmark. The bookmark's isHardMode chooses
    /// between the hardcore store and the easy store.
    /// </summary>
    void GoToPassableLevelsStore()
    {
        if (TransitionController.Instance != null && PassableStoreBookmark.instance != null)
        {
            if (PassableStoreBookmark.instance.isHardMode)
            {
                TransitionController.Instance.SwitchScene(Scenes.HardcoreLevelsStore);
            }
            else
            {
                TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
            }
        }
    }

    public void OnOptions()
    {
        PlayTransitionSound();
        PlayButtonSound();
        ShowSettingsRibbon();
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void PlayTransitionSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUITransitionWhoosh();
        }
    }

    /// <summary>
    /// Input stays off while the options object exists and comes back through its onDestroy
    /// delegate.
    /// </summary>
    void ShowSettingsRibbon()
    {
        DisableControl();
        GameObject _instance = GameObject.Instantiate(optionsPrefab, Vector3.zero, Quaternion.identity);

        IDestroyingDelegate _delegate = _instance.GetComponent<IDestroyingDelegate>();
        if (_delegate != null)
        {
            _delegate.onDestroy = EnableControl;
        }
    }

    public void OnAchievements()
    {
        AudioController.instance.PlayUIButtonClick();
        ServicesManager.instance.ShowAchievements();
    }
}
