/*
 * Drives the level store screen. On Start it plays a transition sound and shows the coin balance,
 * and its button handlers switch to the coins store or the game mode menu through the transition
 * controller. Going to the coins store first leaves a message recording which store it came from.
 * Opening settings disables the screen's input managers and relies on the ribbon's destroy
 * callback to turn them back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using CylaLin;

public class LevelsStoreManager : MonoBehaviour
{
    public static LevelsStoreManager instance;
    
    public LevelsType typeOfLevels;

    public GameObject settingsRibbonPrefab;

    public ScreenInputManager screenInputManager;
	public Button3DManager buttonsManager;
	public TextMesh coinsLabel;
    public AlignObjectWithTextMesh coinsLabelAlignComponent;
    public GameObject coinsParentObject;

	void Awake()
	{
        Singleton();
	}

    void Singleton()
    {
        // A second manager destroys its whole GameObject at once, and the first stays as instance.
        if (instance == null) { instance = this; }
        else { DestroyImmediate(gameObject); }
    }

    // Use this for initialization
    void Start ()
    {
		PlayTransitionSound();
		PlayMusic();
		UpdateCoinsLabel();
        SendAnalytics();
        EveryplayStopRecording();
	}

    void EveryplayStopRecording()
    {
    }

    void PlayTransitionSound()
    {
		if (AudioController.instance != null) { AudioController.instance.PlayUITransitionWhoosh (); }
    }

    void PlayMusic()
    {
    }

	public void UpdateCoinsLabel()
	{
		if (CoinsStorage.instance != null)
		{
			coinsLabel.text = CoinsStorage.instance.GetCoins().ToString();
		}
		else
		{
			coinsLabel.text = "101";
		}
		// Realigns after every text change so the layout follows the new label width.
		coinsLabelAlignComponent.Align ();
	}

    void SendAnalytics()
    {
        
    }

    public void OnCoinsButton()
    {
        PlayButtonSound();
        GoToCoinsStore();
    }

    void StopStoreMusic()
    {
    }

    void PlayButtonSound()
    {
		AudioController.instance.PlayUIButtonClick ();
    }

    void GoToCoinsStore()
    {
        StopStoreMusic();
        GenerateCoinsStoreEntryMessage();
        TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
        AudioController.instance.PlayUITransitionWhoosh();
    }

    public void OnNotEnoughtCoins()
    {
        PlayNotEnoughtCoinsSound();
        StartCoroutine(Coroutine_NotEnoughtCoins());
    }

    void PlayNotEnoughtCoinsSound()
    {
        if(AudioController.instance != null)
        {
            AudioController.instance.PlayNotEnoughtCoins();
        }
    }

    IEnumerator Coroutine_NotEnoughtCoins()
    {
        int _times = 6;
        // Six toggles 0.1 s apart give three blinks over about 0.6 s.
        for (int i = 0; i < _times; i++)
        {
            coinsParentObject.SetActive(!coinsParentObject.activeInHierarchy);
            yield return new WaitForSeconds(0.1f);
        }

        // Forced visible afterwards, whatever state the toggling ended in.
        coinsParentObject.SetActive(true);

        GoToCoinsStore();

        yield return null;
    }

    void GenerateCoinsStoreEntryMessage()
    {
        // Each levels type maps to its matching coins store entry; Chicken maps to the passable
        // levels store.
        switch (typeOfLevels)
        {
            case LevelsType.Arcade:
                CoinsStoreMessage.CreateMessage(CoinsStoreEntry.ArcadeLevelsStore);
                break;
            case LevelsType.Hardcore:
                CoinsStoreMessage.CreateMessage(CoinsStoreEntry.HardcoreLevelsStore);
                break;
            case LevelsType.Chicken:
                CoinsStoreMessage.CreateMessage(CoinsStoreEntry.PassableLevelsStore);
                break;
        }
    }

    void Update()
    {
        BackOnEscapeButton();
    }

    void BackOnEscapeButton()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored while a settings ribbon exists, so it does not leave the screen
            // behind an open ribbon.
            if (SettingsRibbon.instance == null)
            {
                OnGameModeButton();
            }
        }
    }

    public void OnSettingsButton()
    {
        PlayTransitionSound();
		PlayButtonSound ();
        ShowSettingsRibbon();
    }

    public void OnGameModeButton()
    {
        PlayButtonSound();
        OpenMainMenu();
    }

    void OpenMainMenu()
    {
        if (TransitionController.Instance != null)
        {
            TransitionController.Instance.SwitchScene(Scenes.GameMode);
        }
    }

    void ShowSettingsRibbon()
    {
        ControlDisable();

        GameObject _gameObject = Instantiate(settingsRibbonPrefab, Vector3.zero, Quaternion.identity);

        IDestroyingDelegate _destroyingDelegate = _gameObject.GetComponent<IDestroyingDelegate>();
        if(_destroyingDelegate != null)
        {
            // Controls are re-enabled only through this callback, so a ribbon without an
            // IDestroyingDelegate leaves them off.
            _destroyingDelegate.onDestroy = ControlEnable;
        }
    }

    void ControlEnable()
    {
        Debug.Log("Enabling control");
        screenInputManager.gameObject.SetActive(true);
		buttonsManager.gameObject.SetActive(true);
        PlayMusic();
    }

    void ControlDisable()
    {
        Debug.Log("Disabling control");
        // Deactivates both input objects so that taps do not reach the store while settings are
        // open.
        screenInputManager.gameObject.SetActive(false);
		buttonsManager.gameObject.SetActive(false);
    }
}
