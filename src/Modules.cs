/*
 * A persistent holder of prefab references that the rest of the game calls to spawn menus,
 * scenarios, transitions, popups and service managers. The first instance survives scene loads and
 * later copies are removed at once, so the prefab references set on the first copy are the ones
 * used. Where callers need to control what was spawned, the method returns its controller
 * component. The HUD-related methods parent their object to anchor points on GameplayHUDCanvas,
 * which must already exist when they are called.
 */
using UnityEngine;

using SettingsMenu;
using EverydayReward;
using EverydayCollecting;
using LevelsSelectingMenu;

public class Modules : MonoBehaviour
{

    public static Modules instance;

    public GameObject debriefHighscorePrefab;
    public GameObject debriefButtonsPrefab;
    public GameObject adsManager;
    public GameObject servicesManager;
    public GameObject facebookHolder;
    public GameObject billingManager;
    public GameObject highscoreAdsRibbon;
    public GameObject arcadeNavMenu;
    public GameObject levelsSelectingMenu;
    public GameObject gameplayMenu;
    public GameObject levelNameLabel;
    public GameObject logoTransitionCanvas;
    public GameObject titleHighscoreLabel;
    public GameObject settingsMenu;
    public GameObject everydayCollectingPopup;
    public GameObject characters;
    public GameObject everydayReward;
    public GameObject titleScenario;
    public GameObject arcadeLoseScenario;
    public GameObject rateApp;
    public GameObject transitionBackToArcade;
    public GameObject transitionBackToAdventure;
    public GameObject transitionBackToArcadeOut;
    public GameObject adventureNavigationMenu;
    public GameObject adventureLoseScenario;
    public GameObject coinsForVideoPopup;

    #region Singleton_pattern

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // DestroyImmediate removes the duplicate within the same frame, before its Start can
            // run.
            DestroyImmediate(gameObject);
        }
    }

    #endregion

    #region Instantiating

    public void InstantiateCoinsForVideoPopup()
    {
        Instantiate(coinsForVideoPopup);
    }

    public void InstantiateAdventureLoseScenario()
    {
        Instantiate(adventureLoseScenario);
    }

    public AdventureNavigationMenu InstantiateAdventureNavigationMenu()
    {
        // This local variable named instance hides the static singleton field, so spawning here
        // never replaces Modules.instance.
        GameObject instance = Instantiate(adventureNavigationMenu);
        return instance.GetComponent<AdventureNavigationMenu>();
    }

    public void InstantiateFacebook()
    {
        Instantiate(facebookHolder);
    }

    public void InstantiateTransitionBackToArcade()
    {
        Instantiate(transitionBackToArcade);
    }

    public void InstantiateTransitionBackToAdventure()
    {
        if (MonoInitializator.instance != null)
        {
            // Setting NextAsNew before the transition is spawned makes MobileUserInput deactivate
            // itself the next time it wakes.
            MonoInitializator.instance.statement = MonoEnumState.NextAsNew;
        }
        Instantiate(transitionBackToAdventure);
    }

    public void InstantiateTransitionBackToArcadeOut()
    {
        Instantiate(transitionBackToArcadeOut);
    }

    public void InstantiateRateApp()
    {
        Instantiate(rateApp);
    }

    public void InstantiateArcadeLoseScenario()
    {
        Instantiate(arcadeLoseScenario);
    }

    public void InstantiateTitleScenario()
    {
        Instantiate(titleScenario);
    }

    public EverydayReward.Client InstantiateEverydayReward()
    {
        GameObject instance = Instantiate(everydayReward);
        return instance.GetComponent<EverydayReward.Client>();
    }

    public void InstantiateCharacters()
    {
        Instantiate(characters);
    }

    public EverydayCollectingChallengePopup InstantiateCollectingChallengePoppup()
    {
        GameObject instance = Instantiate(everydayCollectingPopup);
        return instance.GetComponent<EverydayCollectingChallengePopup>();
    }

    public SettingsMenu.SettingsMenu InstantiateSettingsMenu()
    {
        GameObject instance = Instantiate(settingsMenu);
        return instance.GetComponent<SettingsMenu.SettingsMenu>();
    }

    public void InstantiateTitleHighscoreLabel()
    {
        // The label becomes a child of the HUD centre point, so GameplayHUDCanvas.instance must be
        // set before this call.
        Transform parent = GameplayHUDCanvas.instance.centerPoint;
        Instantiate(titleHighscoreLabel, parent);
    }

    public void InstantiateLogoTransitionOut()
    {
        // The canvas is spawned at the world origin with no rotation and is told to fade out
        // straight away.
        GameObject instance = Instantiate(logoTransitionCanvas, Vector3.zero, Quaternion.identity);
        CanvasLogoTransition canvasLogoTransition = instance.GetComponent<CanvasLogoTransition>();
        canvasLogoTransition.FadeOut(false);
    }

    public void InstantiateLevelNameLabel()
    {
        Transform parent = GameplayHUDCanvas.instance.centerPoint;
        Instantiate(levelNameLabel, parent);
    }

    public GameplayMenu InstantiateGameplayMenu()
    {
        GameObject instance = Instantiate(gameplayMenu);
        return instance.GetComponent<GameplayMenu>();
    }

    public LevelsMenu InstantiateLevelsSelectingMenu()
    {
        GameObject instance = Instantiate(levelsSelectingMenu);
        return instance.GetComponent<LevelsMenu>();
    }

    public void InstantiateArcadeNavMenu()
    {
        Instantiate(arcadeNavMenu);
    }

    public void InstantiateHighscoreAdsRibbon()
    {
        // If the prefab root has a Canvas, the canvas is bound to the main camera; without a
        // Canvas nothing more is done.
        Canvas instance = Instantiate(highscoreAdsRibbon).GetComponent<Canvas>();
        if (instance != null)
        {
            instance.worldCamera = Camera.main;
        }
    }

    public DebriefHighscore InstantiateDebriefHighscore()
    {
        GameObject instance = Instantiate(debriefHighscorePrefab);
        return instance.GetComponent<DebriefHighscore>();
    }

    public DebriefingButtons InstantiateDebriefingButtons()
    {
        Transform parent = GameplayHUDCanvas.instance.staticBottomMiddle;
        GameObject instance = Instantiate(debriefButtonsPrefab, parent);
        // Resetting the local rotation, position and scale after parenting puts the buttons
        // exactly on the bottom-middle anchor at unit size, whatever transform the prefab was
        // saved with.
        instance.transform.localEulerAngles = Vector3.zero;
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = new Vector3(1, 1, 1);

        return instance.GetComponent<DebriefingButtons>();
    }

    /// <summary>
    /// MonoInitializator calls this method and the two below it when its first instance wakes.
    /// </summary>
    public void InstantiateAdsManager()
    {
        Instantiate(adsManager);
    }

    public void InstantiateServicesManager()
    {
        Instantiate(servicesManager);
    }

    public void InstantiateBillingManager()
    {
        Instantiate(billingManager);
    }

    #endregion
}
