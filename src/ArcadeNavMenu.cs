/*
 * Drives the arcade navigation menu canvas, whose buttons for play, characters, achievements,
 * leaderboards, levels and settings do nothing unless the menu is enabled. The menu becomes
 * enabled only through OnFadedIn or a closed levels or settings menu. The play, characters, levels
 * and settings buttons disable it. Play either starts gameplay in the current scene, turning on
 * input, the launcher, the HUD and audio, or reloads the gameplay scene, depending on
 * MonoInitializator's state. On start it shows a notification when the coin balance covers the
 * cheapest character that is not purchased and not social.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CylaLin.GameEvents;
using EverydayCollecting;
using CylaLin;
using Characters;

public class ArcadeNavMenu : MonoBehaviour
{
    public static ArcadeNavMenu instance;

    bool isEnabled = false;

    public Animator animatorComponent;
    public GameObject characterNotification;
    public GameEvent onButtonPlay;
    public GameEvent onEachButtonPlay;

    void Awake()
    {
        // The first menu becomes the instance. A later one does not replace it and is not
        // destroyed.
        this.Singleton();
        this.ConfigureCanvasCamera();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void ConfigureCanvasCamera()
    {
        var canvas = base.gameObject.GetComponent<Canvas>();
        // planeDistance applies when the canvas renders in Screen Space - Camera mode. It places
        // the menu 3.5 units in front of the main camera.
        canvas.worldCamera = Camera.main;
        canvas.planeDistance = 3.5f;
    }

    void Start()
    {
        this.HideObjects();
        this.ProcessAvailableCharacters();
    }

    void HideObjects()
    {
        characterNotification.SetActive(false);
    }

    void ProcessAvailableCharacters()
    {
        // Without the character storage or the coin storage, the notification stays hidden from
        // HideObjects.
        if (Characters.Storage.Instance == null || CoinsStorage.instance == null)
        {
            return;
        }

        var storage = Characters.Storage.Instance.characters;
        var notPurchasedCharacters = new List<CharacterRarity>();

        for (int i = 0; i < storage.Length; i++)
        {
            // Social characters are unlocked by following, not bought with coins.
            if (!storage[i].IsPurchased() && !storage[i].isSocial)
            {
                notPurchasedCharacters.Add(storage[i].characterRarity);
            }
        }

        // Starts above any balance, so with every character purchased the notification stays
        // hidden. For example, prices 300 and 800 with 500 coins shows it.
        var minPriceForUndiscoveredCharacter = int.MaxValue;

        foreach (var item in notPurchasedCharacters)
        {
            var characterPrice = Characters.Prices.Get(item);

            if (characterPrice < minPriceForUndiscoveredCharacter)
            {
                minPriceForUndiscoveredCharacter = characterPrice;
            }
        }

        if (CoinsStorage.instance.GetCoins() >= minPriceForUndiscoveredCharacter)
        {
            characterNotification.SetActive(true);
        }
    }

    public void OnPlayButton()
    {
        if (isEnabled)
        {
            PlayButtonSound();
            this.HideMenu();
            // onEachButtonPlay is raised in every state, while onButtonPlay is raised only when
            // play starts in place.
            this.onEachButtonPlay.OnEvent();

            // First and NextAsNew start play in the scene that is already loaded, and Next reloads
            // the Gameplay scene. In any other state the menu only hides and raises
            // onEachButtonPlay.
            switch (MonoInitializator.instance.statement)
            {
                case MonoEnumState.First:
                case MonoEnumState.NextAsNew:
                    {
                        this.CallOnPlayEvent();
                        this.PlayGameplayMusic();
                        this.LaunchGameplaySounds();
                        this.ShowTapAdvice();
                        this.ActivateCharacterLauncher();
                        this.ActivateGameplayInput();
                        this.HideTitle();
                        this.AnimateCamera();
                        this.DestroyTitleHighscoreLabel();

                        GameplayHUDCanvas.instance.ShowUI();
                    }

                    break;

                case MonoEnumState.Next:
                    this.ReloadArcadeLevel();

                    break;
            }
        }
    }

    public void HideMenu()
    {
        isEnabled = false;
        // The object is destroyed later, only in OnFadedOut.
        animatorComponent.SetTrigger("hide");
    }

    void CallOnPlayEvent()
    {
        onButtonPlay.OnEvent();
    }

    void PlayGameplayMusic()
    {
        if (AudioController.instance != null)
        {
            Music.Instance.PlayGameplayMusic();
        }
    }

    void LaunchGameplaySounds()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayTransitionWhoosh();
            AudioController.instance.PlayGameplayAmbient();
        }
    }

    void ShowTapAdvice()
    {
        if (TapAdvice.instance != null)
        {
            TapAdvice.instance.gameObject.SetActive(true);
        }
    }

    void ActivateCharacterLauncher()
    {
        if (CharacterLauncherSimple.instance != null)
        {
            CharacterLauncherSimple.instance.gameObject.SetActive(true);
        }
    }

    void ActivateGameplayInput()
    {
        if (StandaloneUserInput.instance != null)
        {
            StandaloneUserInput.instance.gameObject.SetActive(true);
        }

        if (MobileUserInput.instance != null)
        {
            MobileUserInput.instance.gameObject.SetActive(true);
        }
    }

    void HideTitle()
    {
        if (GameTitle.instance != null)
        {
            GameTitle.instance.Hide();
        }
    }

    void AnimateCamera()
    {
        if (CameraProcedures.instance != null)
        {
            // The camera animates only when CameraProcedures reports that it is animated.
            if (CameraProcedures.instance.IsAnimated())
            {
                CameraProcedures.instance.Animate();
            }
        }
    }

    void DestroyTitleHighscoreLabel()
    {
        if (TitleHighscoreLabel.instance != null)
        {
            TitleHighscoreLabel.instance.HideTitleHighscore();
        }
    }

    void ReloadArcadeLevel()
    {
        TransitionController.Instance.SwitchScene(Scenes.Gameplay);
    }

    public void OnChicksButton()
    {
        if (isEnabled)
        {
            if (MonoInitializator.instance != null)
            {
                // This makes the next gameplay load NextAsNew. On return the play button starts
                // play in place, and the learning chicken is hidden at start.
                MonoInitializator.instance.statement = MonoEnumState.NextAsNew;
            }

            PlayButtonSound();
            this.StopGameplayMusic();

            TransitionController.Instance.SwitchScene(Scenes.CharactersStore);

            // Cleared after the scene switch is requested, so further taps during the transition
            // do nothing.
            isEnabled = false;
        }
    }

    void StopGameplayMusic()
    {
        if (AudioController.instance != null)
        {
            Music.Instance.StopGameplayMusic();
        }
    }

    public void OnAchievementsButton()
    {
        if (isEnabled)
        {
            PlayButtonSound();

            // When the service is not connected, a tap only connects. A tap after the connection
            // is made shows the achievements.
            if (ServicesManager.instance.IsConnected())
            {
                ServicesManager.instance.ShowAchievements();
            }
            else
            {
                ServicesManager.instance.Connect();
            }
        }
    }

    public void OnLeadersButton()
    {
        if (!isEnabled)
        {
            return;
        }

        PlayButtonSound();

        if (ServicesManager.instance != null)
        {
            if (ServicesManager.instance.IsConnected())
            {
                ServicesManager.instance.ShowLeaderboards();
            }
            else
            {
                // These handlers serve this connection attempt. Each of them removes both
                // handlers, so only this attempt's outcome is handled, and the leaderboards open
                // only on success.
                ServicesManager.instance.onConnected += OnGameServiceConnected;
                ServicesManager.instance.onConnectionFailed += OnGameServiceConncetionFailed;

                ServicesManager.instance.Connect();
            }
        }
    }

    void OnGameServiceConnected()
    {
        ServicesManager.instance.onConnected -= OnGameServiceConnected;
        ServicesManager.instance.onConnectionFailed -= OnGameServiceConncetionFailed;

        ServicesManager.instance.ShowLeaderboards();
    }

    void OnGameServiceConncetionFailed()
    {
        ServicesManager.instance.onConnected -= OnGameServiceConnected;
        ServicesManager.instance.onConnectionFailed -= OnGameServiceConncetionFailed;
    }

    public void OnLevelsButton()
    {
        if (isEnabled)
        {
            PlayButtonSound();
            isEnabled = false;
            // The menu is enabled again through OnCloseDelegate when the levels menu closes.
            Modules.instance.InstantiateLevelsSelectingMenu().OnCloseDelegate = OnLevelsMenuClosed;
            PlayDynamicMusic();
        }
    }

    void PlayDynamicMusic()
    {
        Music.Instance.PlayDynamicMusic();
    }

    public void OnSettingsButton()
    {
        if (isEnabled)
        {
            PlayButtonSound();
            isEnabled = false;
            Modules.instance.InstantiateSettingsMenu().OnDestroy = OnSettingsMenuClosed;
        }
    }

    void OnSettingsMenuClosed()
    {
        isEnabled = true;
    }

    void OnLevelsMenuClosed()
    {
        isEnabled = true;

        // Gameplay music resumes after the levels menu only in state Next.
        if (MonoInitializator.instance.statement == MonoEnumState.Next)
        {
            PlayGameplayMusic();
        }
    }

    public void OnFadedIn()
    {
        isEnabled = true;
    }

    public void OnFadedOut()
    {
        // Destroys the whole menu canvas object. This is the only place the menu is removed.
        Destroy(base.gameObject);
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
