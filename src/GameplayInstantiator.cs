/*
 * Builds the gameplay scene at runtime from prefab references, then removes itself. Awake first
 * detects the mode from the scene: a FinishTrigger means Passable, otherwise Endless. It then runs
 * the setup needed on every load and adds title or transition pieces according to the load state
 * held by MonoInitializator. Many helpers parent UI to anchor points of
 * GameplayHUDCanvas.instance, so the HUD canvas is built early in the per-load setup. Start then
 * destroys the instantiator's own object.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin;
using CylaLin.Containers;
using GameplayEvents;
using CylaLin.GameEvents;
using Telbetor;
using Main;

public class GameplayInstantiator : MonoBehaviour {

    /// <summary>
    /// This is set once in IdentifyGameMode, before OnEachLoad branches on it and before it is
    /// copied into Handles.
    /// </summary>
    GameMode gamemode;

    public InstantiationSet firstLoadSet;

    public GameObject gameTitleObject;
    public GameObject introCanvas;
    public GameObject transitionController;
    public GameObject standaloneUserControl;
    public GameObject mobileUserControl;
    public GameObject procedures;
    public GameObject handles;
    public GameObject particles;
    public GameObject gameplayData;
    public GameObject sceneController;
    public GameObject colorSwitcher;
    public GameObject qualityController;
    public GameObject coinsUIObject;
    public GameObject audioController;
    public GameObject scoresUIObject;
    public GameObject pauseButtonObject;
    public GameObject tapAdviceObject;
    public GameObject HudCanvas;
    public GameObject characterSlowdownCircle;
    public GameObject transparentFoggyGradient;
    public GameObject gameplayMenuButton; 
    public GameObject everydayCollectingChallenge;
    public GameObject levelProgressionBar;
    public GameObject modules;
    public InstantiationSet analytics;

    [Header("Events")]
    public GameEvent onLevelStart;

    void Awake() {
        IdentifyGameMode();
        IdentifyInstantiationScenario();
    }

    /// <summary>
    /// FindObjectOfType only finds active objects, so the trigger must already be active in a
    /// loaded scene when Awake runs.
    /// </summary>
    void IdentifyGameMode() {
        var _finishTrigger = FindObjectOfType<FinishTrigger>();
        if (_finishTrigger != null) {
            gamemode = GameMode.Passable;
        } else {
            gamemode = GameMode.Endless;
        }
    }

    /// <summary>
    /// OnEachLoad always runs first. With no MonoInitializator, that per-load setup is all that
    /// happens. The First state adds title pieces plus the one-time services, NextAsNew adds title
    /// pieces and an arcade transition-out, and Next adds only a logo transition-out.
    /// </summary>
    void IdentifyInstantiationScenario() {
        OnEachLoad();

        if (MonoInitializator.instance != null) {
            switch (MonoInitializator.instance.statement) {
                case MonoEnumState.First:
                    OnEachTitle();
                    OnFirstLoad();
                    break;
                case MonoEnumState.NextAsNew:
                    OnEachTitle();
                    OnNextAsNew();
                    break;
                case MonoEnumState.Next:
                    OnNextLoad();
                    break;
            }
        }
    }

    /// <summary>
    /// This runs only in the First state. The audio controller, music and modules helpers skip
    /// creation when an instance already exists, while the first-load set, characters and coin
    /// storage are requested unconditionally.
    /// </summary>
    void OnFirstLoad() {
        InstantiateFirstLoadSet();
        InstantiateModules();

        InstantiateAudioController();
        InstantiateMusic();
        InstantiateCharacters();
        InstantiateCoinsStorage();

        InstantiateAnalytics();
        InstantiateArcadeTransitionOut();
    }

    void OnEachTitle() {
        InstantiateGameTitle();
        InstantiateTitleHighscoreLabel();

        // Endless titles get the arcade navigation menu; Passable titles get the title scenario
        // instead.
        if (gamemode == GameMode.Endless) {
            InstantiateArcadeNavMenu();
        } else {
            InstantiateTitleScenario();
        }
    }

    void OnEachLoad() {
        // A new Event Manager object is added on every load with no existence check, unlike the
        // data and controller helpers further down.
        InstantiateEventManager();

        // The canvas is built before the helpers below that parent UI to
        // GameplayHUDCanvas.instance anchor points (coins, scores, menu button, progression bar).
        InstantiateHudCanvas();
        InstantiateSceneController();
        InstantiateTransitionController();
        InstantiateUserControl();
        InstantiateProcedures();
        InstantiateHandles();
        InstantiateParticles();
        InstantiateGameplayData();
        InstantiateColorSwitcher();
        InstantiateQualityController();
        InstantiateCoinsUI();
        InstantiateTapAdvice();

        InstantiateCharacterSlowdownCircle();

        if (gamemode == GameMode.Endless) {
            InstantiateEverydayCollectingChallenge();
            InstantiateScoresUI();
        } else if (gamemode == GameMode.Passable) {
            // In Passable mode with no MonoInitializator, a whoosh plays and the logo
            // transition-out is shown here. IdentifyInstantiationScenario adds nothing further in
            // that case.
            if (MonoInitializator.instance == null) {
                if (AudioController.instance) AudioController.instance.PlayUITransitionWhoosh();
                InstantiateLogoTransitionOut();
            }
            InstantiateGameplayMenuButton();
            InstantiateLevelProgressionBar();
            InstantiatePassableStartScenario();
            // The level start event is raised last, after the HUD pieces and the start scenario
            // exist.
            onLevelStart.OnEvent();
        }
    }

    void OnNextAsNew() {
        InstantiateArcadeTransitionOut();
    }

    void OnNextLoad() {
        InstantiateLogoTransitionOut();
    }

    /// <summary>
    /// Start runs after Awake, so all setup is finished when the instantiator destroys its own
    /// GameObject. The objects it created are not its children, so they remain.
    /// </summary>
    void Start() {
        SendAnalytics();
        DestroyInstantiator();
    }

    void SendAnalytics() {
    }

    void DestroyInstantiator() {
        Destroy(gameObject);
    }

    void InstantiateFirstLoadSet() {
        firstLoadSet.Instantiate();
    }

    void InstantiateLevelProgressionBar() {
        Transform _pos = GameplayHUDCanvas.instance.middleTopPoint;
        Instantiate(levelProgressionBar, _pos);
    }

    void InstantiateAnalytics() {
        analytics.Instantiate();
    }

    void InstantiateEventManager() {
        new GameObject("Event Manager").AddComponent<EventManager>();
    }

    void InstantiateModules() {
        // The modules prefab is created once; later loads reuse the existing instance.
        if (Modules.instance == null) {
            Instantiate(modules);
        }
    }

    void InstantiateMusic() {
        if (!Music.Instance) {
            new GameObject("Music").AddComponent<Music>();
        }
    }

    void InstantiatePassableStartScenario() {
        new GameObject().AddComponent<PassableStartScenario>();
    }

    void InstantiateTitleScenario() {
        Modules.instance.InstantiateTitleScenario();
    }

    void InstantiateEverydayReward() {
        Modules.instance.InstantiateEverydayReward();
    }

    void InstantiateCharacters() {
        Modules.instance.InstantiateCharacters();
    }

    void InstantiateEverydayCollectingChallenge() {
        Instantiate(everydayCollectingChallenge);
    }

    void InstantiateTitleHighscoreLabel() {
        Modules.instance.InstantiateTitleHighscoreLabel();
    }

    void InstantiateLogoTransitionOut() {
        Modules.instance.InstantiateLogoTransitionOut();
    }

    void InstantiateArcadeTransitionOut() {
        Modules.instance.InstantiateTransitionBackToArcadeOut();
    }

    void InstantiateLevelNameLabel() {
        if (Modules.instance) {
            Modules.instance.InstantiateLevelNameLabel();
        }
    }

    void InstantiateGameplayMenuButton() {
        Transform _pos = GameplayHUDCanvas.instance.leftTopPoint;
        Instantiate(gameplayMenuButton, _pos);
    }

    void InstantiateArcadeNavMenu() {
        Modules.instance.InstantiateArcadeNavMenu();
    }

    void InstantiateTransparentFoggyGradient() {
        Transform _pos = GameplayHUDCanvas.instance.centerPoint;
        Instantiate(transparentFoggyGradient, _pos);
    }

    void InstantiateCharacterSlowdownCircle() {
        Instantiate(characterSlowdownCircle, Vector3.zero, Quaternion.identity);
    }

    void InstantiateTransitionController() {
        Instantiate(transitionController, Vector3.zero, Quaternion.identity).name = "Transition Controller";
    }

    void InstantiateUserControl() {
        // The mobile control prefab is used here whatever the platform.
        Debug.Log("mobile user control");
        Instantiate(mobileUserControl, Vector3.zero, Quaternion.identity).name = "Mobile User Control";
    }

    void InstantiateProcedures() {
        Instantiate(procedures, Vector3.zero, Quaternion.identity).name = "Procedures";
    }

    void InstantiateHandles() {
        var _newHandles = Instantiate(handles, Vector3.zero, Quaternion.identity);
        _newHandles.name = "Handles";
        // Handles receives the mode detected in Awake, so it agrees with the FinishTrigger check.
        _newHandles.GetComponent<Handles>().gamemode = gamemode;
    }

    void InstantiateParticles() {
        Instantiate(particles, Vector3.zero, Quaternion.identity).name = "Particles";
    }

    void InstantiateGameplayData() {
        // Gameplay data is created once and reused on later loads. The color switcher and quality
        // controller below follow the same rule, but an existing instance also gets a reload call
        // (OnLoad or OnRoundStart).
        if (GameplayData.instance == null) {
            Instantiate(gameplayData, Vector3.zero, Quaternion.identity).name = "Gameplay Data";
        }
    }

    void InstantiateSceneController() {
        Instantiate(sceneController, Vector3.zero, Quaternion.identity).name = "Scene Controller";
    }

    void InstantiateColorSwitcher() {
        if (ColorSwither.instance == null) {
            Instantiate(colorSwitcher, Vector3.zero, Quaternion.identity).name = "Color Switcher";
        } else {
            ColorSwither.instance.OnLoad();
        }
    }

    void InstantiateQualityController() {
        if (QualityController.instance == null) {
            Instantiate(qualityController, Vector3.zero, Quaternion.identity).name = "Quality Controller";
        } else {
            QualityController.instance.OnRoundStart();
        }
    }

    void InstantiateCoinsStorage() {
        CoinsStorage.Create();
    }

    void InstantiateGameTitle() {
        Transform _pos = GameplayHUDCanvas.instance.staticTopMiddle;
        GameObject _intro = Instantiate(gameTitleObject, _pos);
        // The local rotation, position and anchored position are all zeroed so the title sits
        // exactly on its anchor point whatever the prefab stored.
        _intro.transform.localEulerAngles = Vector3.zero;
        _intro.transform.localPosition = Vector3.zero;
        _intro.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    void InstantiateCoinsUI() {
        Transform _pos = GameplayHUDCanvas.instance.rightTopPoint;
        GameObject _coins = Instantiate(coinsUIObject, _pos);
        _coins.transform.localEulerAngles = Vector3.zero;
        _coins.transform.localPosition = Vector3.zero;
        // The scale of 100 on each axis is applied after parenting under the HUD anchor; the pause
        // button and scores UI use the same factor.
        _coins.transform.localScale = new Vector3(100, 100, 100);
    }

    void InstantiatePauseButton() {
        Transform _pos = GameplayHUDCanvas.instance.leftTopPoint;
        GameObject _pauseButton = Instantiate(pauseButtonObject, _pos);
        _pauseButton.transform.localEulerAngles = Vector3.zero;
        _pauseButton.transform.localPosition = Vector3.zero;
        _pauseButton.transform.localScale = new Vector3(100, 100, 100);
    }

    void InstantiateScoresUI() {
        Transform _pos = GameplayHUDCanvas.instance.middleTopPoint;
        GameObject _score = Instantiate(scoresUIObject, _pos);
        _score.transform.localPosition = Vector3.zero;
        _score.transform.localEulerAngles = Vector3.zero;
        _score.transform.localScale = new Vector3(100, 100, 100);
    }

    void InstantiateAudioController() {
        if (AudioController.instance == null) {
            Instantiate(audioController, Vector3.zero, Quaternion.identity).name = "AudioController";
        }
    }

    void InstantiateTapAdvice() {
        // The advice is parented to the main camera and placed 5 units along its local z axis, so
        // it stays in front of the camera's view.
        Transform _pos = Camera.main.gameObject.transform;
        GameObject _tapObj = Instantiate(tapAdviceObject, _pos);
        _tapObj.transform.localEulerAngles = Vector3.zero;
        _tapObj.transform.localPosition = new Vector3(0, 0, 5);
    }

    void InstantiateHudCanvas() {
        Canvas _hudCanvas = Instantiate(HudCanvas, Vector3.zero, Quaternion.identity).GetComponent<Canvas>();
        // The canvas is given the main camera, which Unity uses when a canvas renders in camera or
        // world space.
        _hudCanvas.worldCamera = Camera.main;
    }
}
