// The start and the title: the first scene's MonoInitializator, the title prefabs that
// GameplayInstantiator and Modules instantiate (the game title, the arcade highscore label, the
// adventure title scenario with its completion bar, the daily reward), the intro canvas, and the
// transitions that cover the screen and load a mode's scene or uncover it.
namespace Host
{
    using System.Linq;
    using EverydayReward;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        public static GameObject monoInitializator => Make("MonoInitializator", root => root.AddComponent<MonoInitializator>());

        /// <summary>The game's title at the top of the HUD, its logo the region's; "hide" ends by taking it down.</summary>
        public static GameObject gameTitleObject => Make("Game Title", root =>
        {
            root.AddComponent<RectTransform>();
            root.AddComponent<RegionBasedGameObject>().objects = ((CylaLin.RegionLanguage[])System.Enum.GetValues(typeof(CylaLin.RegionLanguage)))
                .Select(language => new RegionGameObject { name = language.ToString(), language = language, gameObject = Child(root, "Logo " + language) }).ToArray();
            GameTitle title = root.AddComponent<GameTitle>();
            title.parent = root;
            title.animatorComponent = Animated(root, "hide", "OnHide");
        });

        /// <summary>The best arcade score under the title; "hide" ends in OnFadedOut.</summary>
        public static GameObject titleHighscoreLabel => Make("Title Highscore Label", root =>
        {
            root.AddComponent<RectTransform>();
            TitleHighscoreLabel label = root.AddComponent<TitleHighscoreLabel>();
            label.digitLabel = Label(root, "Highscore");
            label.animatorComponent = Animated(root, "hide", "OnFadedOut");
        });

        /// <summary>The adventure title: its completion bar, then the daily reward and the menu.</summary>
        public static GameObject titleScenario => Make("Adventure Title", root =>
        {
            root.AddComponent<Canvas>();
            AdventureTitle title = root.AddComponent<AdventureTitle>();
            title.navigationMenu = adventureNavigationMenu;
            title.completionBar = Child(root, "Completion Bar").AddComponent<Image>();
        });

        /// <summary>The daily reward: a hidden popup with a reward per day of the cycle, shown by
        /// its client; Collect pays, and the "hide" clip ends in OnFadedOut.</summary>
        public static GameObject everydayReward => Make("Everyday Reward", root =>
        {
            root.AddComponent<Canvas>();
            GameObject window = Child(root, "Everyday Reward Popup");
            Popup popup = root.AddComponent<Client>().popup = window.AddComponent<Popup>();
            popup.animatorComponent = Animated(window, "hide", "OnFadedOut");
            popup.timeLabel = Label(window, "Next Reward In");
            int[] coins = { 10, 20, 30, 40, 50, 75, 100 };
            popup.rewards = new PopupCoinsReward[coins.Length];
            for (int i = 0; i < coins.Length; i++)
            {
                GameObject day = Child(window, "Day " + (i + 1));
                popup.rewards[i] = day.AddComponent<PopupCoinsReward>();
                popup.rewards[i].rectTransform = day.AddComponent<RectTransform>();
                popup.rewards[i].coinsToReward = coins[i];
                Label(day, "Day " + (i + 1) + " Coins", coins[i].ToString());
            }
            Button(window, "Collect", popup.OnCollectButton);
            window.SetActive(false);
        });

        /// <summary>The intro's window: taps skip it once its clip is ready; "hide" ends in OnIntroHide.</summary>
        public static GameObject introCanvas => Make("Intro Canvas", root =>
        {
            root.AddComponent<Canvas>();
            IntroLabel label = root.AddComponent<IntroLabel>();
            label.parentWindow = root;
            label.animatorComponent = Animated(root, Engine.DefaultState, "OnReadyToSkip", "hide", "OnIntroHide");
            Label(root, "Intro Label", "TAP TO SKIP");
        });

        /// <summary>Uncovers the screen as a mode's scene opens, then goes.</summary>
        public static GameObject transitionBackToArcadeOut => Make("Transition Out", root =>
        {
            root.AddComponent<Canvas>();
            root.AddComponent<DestroyOnRequest>();
            Animated(root, Engine.DefaultState, "DestroyObject");
        });

        public static GameObject transitionBackToAdventure => TransitionTo("Title Adventure scene");

        public static GameObject transitionBackToArcade => TransitionTo("_monoScene_random");

        /// <summary>Covers the screen, then loads the scene.</summary>
        static GameObject TransitionTo(string scene) => Make("Transition To " + scene, root =>
        {
            root.AddComponent<Canvas>();
            root.AddComponent<LoadSpecificScene>().sceneName = scene;
            Animated(root, Engine.DefaultState, "LoadScene");
        });
    }
}
