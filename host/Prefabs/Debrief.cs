// The menus and popups of an adventure round that Modules and the level's scripts instantiate:
// the lose scenario, the navigation (game-over) menu, the gameplay and navigation popups, the level
// name label and the rate-us popup.
namespace Host
{
    using CylaLin.GameEvents;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        /// <summary>The lose scenario, back to its menu when an interstitial or an offer closes.</summary>
        public static GameObject adventureLoseScenario => Make("Adventure Lose Scenario", root =>
        {
            AdventureLoseScenario scenario = root.AddComponent<AdventureLoseScenario>();
            Fill(scenario);
            Listen(root, Asset<GameEvent>("onInterstitialClosed"), scenario.OnInterstitialClosed);
            Listen(root, Asset<GameEvent>("onReviveOfferClosed"), scenario.OnReviveOfferClosed);
            Listen(root, Asset<GameEvent>("onSkipOfferClosed"), scenario.OnSkipOfferClosed);
        });

        /// <summary>The adventure menu (game over after a loss): it fades in, then its buttons act; "hide" fades it out.</summary>
        public static GameObject adventureNavigationMenu => Make("Adventure Navigation Menu", root =>
        {
            root.AddComponent<Canvas>();
            AdventureNavigationMenu menu = root.AddComponent<AdventureNavigationMenu>();
            menu.animatorComponent = Animated(root, Engine.DefaultState, "OnFadedIn", "hide", "OnFadedOut");
            menu.onMenuButton = Asset<CylaLin.GameEvents.GameEvent>("onMenuButton");
            Button(root, "Play", menu.OnPlay);
            Button(root, "Levels", menu.OnLevels);
            Button(root, "Characters", menu.OnCharacters);
            Button(root, "Settings", menu.OnSettings);
            menu.characterNotification = Child(root, "Character Notification");
        });

        /// <summary>The pause menu of the gameplay menu button.</summary>
        public static GameObject gameplayMenu => Make("Gameplay Menu", root =>
        {
            root.AddComponent<Canvas>();
            GameplayMenu menu = root.AddComponent<GameplayMenu>();
            menu.animatorComponent = Animated(root, Engine.DefaultState, "OnFadedIn", "hide", "OnFadedOut");
            Button(root, "Continue", menu.OnContinueButton);
            Button(root, "Return", menu.OnReturnButton);
        });

        /// <summary>The pause button's popup; its "close" clip ends by taking it down.</summary>
        public static GameObject navigationCanvasPrefab => Make("Navigation Popup", root =>
        {
            root.AddComponent<Canvas>();
            NavigationPopup popup = root.AddComponent<NavigationPopup>();
            popup.animatorComponent = Animated(root, "close", "OnPopdown");
            Fill(popup);
            Button(root, "Resume", popup.CloseNavigation);
            Button(root, "Levels", popup.Levels);
            Button(root, "Chickens", popup.Chickens);
            Button(root, "Settings", popup.Settings);
            Button(root, "Main Menu", popup.MainMenu);
        });

        public static GameObject levelNameLabel => Make("Level Name Label", root =>
        {
            root.AddComponent<RectTransform>();
            root.AddComponent<LevelNameLabel>();
            LevelNameLabelIndex index = root.AddComponent<LevelNameLabelIndex>();
            index.textComponent = root.AddComponent<Text>();
            index.enableInEditor = Asset<BoolParameter>("enableInEditor");
        });

        /// <summary>The rate-us popup: its parts appear one by one; Rate and Close take it away.</summary>
        public static GameObject rateApp => Make("Rate Us Popup", root =>
        {
            root.AddComponent<Canvas>();
            RateUsCanvasPopup popup = root.AddComponent<RateUsCanvasPopup>();
            popup.eventSystemObject = Child(root, "Event System");
            popup.eventSystemObject.AddComponent<UnityEngine.EventSystems.EventSystem>();
            popup.animatedIconObject = Child(root, "Icon");
            popup.messageLabelObject = Label(root, "Message", "RATE US").gameObject;
            popup.rateButtonObject = Button(root, "Rate", popup.OnRateButton).gameObject;
            popup.closeButtonObject = Button(root, "Close", popup.OnCloseButton).gameObject;
            popup.stars = new GameObject[5];
            for (int i = 0; i < 5; i++) popup.stars[i] = Child(root, "Star " + (i + 1));
        });
    }
}
