// The ads prefabs: what AdsManager receives (the ironSource handler and its events object, the
// interstitial transition, the faked editor video), the offers that the adventure lose scenario
// instantiates (revive, skip level, the coins-for-video button), Modules' coins-for-video popup and
// highscore ads ribbon, and the no-ads offer of the settings. Ad results travel as shared GameEvents
// named after the handler's fields (onRewardedVideoComplete, onRewardedVideoClosed, ...).
namespace Host
{
    using System.Reflection;
    using CylaLin.GameEvents;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        /// <summary>
        /// AdsManager with its prefabs filled by name, and the listeners through which the video
        /// buttons and offers (onRewardedVideoButton) and the interstitial transition reach it. The
        /// adsManager prefab that MonoInitializator spawns is a root holding these.
        /// </summary>
        public static void AdsManagerParts(GameObject root)
        {
            AdsManager ads = root.AddComponent<AdsManager>();
            Fill(ads);
            ads.onNoAdsPurchased = Asset<GameEvent>("onNoAdsPurchased");
            Listen(root, Asset<GameEvent>("onRewardedVideoButton"), ads.ShowRewardedVideo);
            Listen(root, Asset<GameEvent>("onInterstitialTransitionFadedIn"), ads.OnInterstitialTransitionComplete);
        }

        /// <summary>The handler, each of its GameEvent fields given the shared event of its name.</summary>
        public static GameObject ironsourceHandler => Make("IronSource Handler", root =>
        {
            IronSourceHandler handler = root.AddComponent<IronSourceHandler>();
            foreach (FieldInfo field in typeof(IronSourceHandler).GetFields())
                if (field.FieldType == typeof(GameEvent)) field.SetValue(handler, Asset<GameEvent>(field.Name));
        });

        /// <summary>The plugin's callback receiver; the stand-in's events are static, so it carries nothing.</summary>
        public static GameObject ironsourceEventHandler => Make("IronSourceEvents", null);

        /// <summary>Covers the screen; its fade-in asks for the interstitial, whose close takes it down.</summary>
        public static GameObject interstitialTransition => Make("Interstitial Transition", root =>
        {
            root.AddComponent<Canvas>();
            InterstitialTransition transition = root.AddComponent<InterstitialTransition>();
            transition.onFadedIn = Asset<GameEvent>("onInterstitialTransitionFadedIn");
            Animated(root, Engine.DefaultState, "OnFadedIn");
            Listen(root, Asset<GameEvent>("onInterstitialClosed"), transition.OnInterstitialClosed);
        });

        /// <summary>The editor's stand-in video: Close before the bar fills is a skip.</summary>
        public static GameObject prefabOfFakedRewardedVideo => Make("Faked Rewarded Video", root =>
        {
            root.AddComponent<Canvas>();
            RewardedVideoFaked video = root.AddComponent<RewardedVideoFaked>();
            video.bar = Child(root, "Bar").AddComponent<Image>();
            video.onRewardedVideoClosed = Asset<GameEvent>("onRewardedVideoClosed");
            video.onRewardedVideoEnd = Asset<GameEvent>("onRewardedVideoComplete");
            Button(root, "Close", video.OnCloseButton);
        });

        /// <summary>The offer to watch a video and go on from where the chicken died.</summary>
        public static GameObject reviveOffer => Make("Revive Offer", root =>
        {
            VideoOffer(root, "onReviveOffer", "onReviveOfferClosed").onVideoCompleted.AddListener(root.AddComponent<ReviveOffer>().Revive);
        });

        /// <summary>The offer to watch a video for the level; no code of the game skips it.</summary>
        public static GameObject skipLevelOffer => Make("Skip Level Offer", root => VideoOffer(root, "onSkipLevelOffer", "onSkipOfferClosed"));

        /// <summary>
        /// A video offer: it fades in (shown), its ring runs 5 s; Watch asks for the video, whose
        /// end or close it hears; No Thanks or the full ring hides it ("hide" ends in closed).
        /// </summary>
        static GameplayRewardedVideoOffer VideoOffer(GameObject root, string shown, string closed)
        {
            root.AddComponent<Canvas>();
            GameplayRewardedVideoOffer offer = root.AddComponent<GameplayRewardedVideoOffer>();
            offer.animatorComponent = Animated(root, Engine.DefaultState, "OnFadedIn", "hide", "OnFadedOut");
            offer.timerRing = Child(root, "Timer Ring").AddComponent<Image>();
            offer.durationMultiplier = 0.2f;
            offer.onFadeInEvent = Asset<GameEvent>(shown);
            offer.onDestroyEvent = Asset<GameEvent>(closed);
            offer.onPlayButtonEvent = Asset<GameEvent>("onRewardedVideoButton");
            Button(root, "Watch", offer.OnPlayButton);
            Button(root, "No Thanks", offer.OnCancelButton);
            Listen(root, Asset<GameEvent>("onRewardedVideoComplete"), offer.OnRewardedVideoCompleted);
            Listen(root, Asset<GameEvent>("onRewardedVideoClosed"), offer.OnRewardedVideoClosed);
            return offer;
        }

        /// <summary>The game-over button that pays coins for a watched video.</summary>
        public static GameObject rewardedVideoCoinsButton => Make("Rewarded Video Coins Button", root =>
        {
            root.AddComponent<Canvas>();
            RewardedVideoButton button = root.AddComponent<RewardedVideoButton>();
            button.onButtonEvent = Asset<GameEvent>("onRewardedVideoButton");
            Button(root, "Video Button", button.OnButton);
            Listen(root, Asset<GameEvent>("onRewardedVideoComplete"), button.OnVideoEnd);
            Listen(root, Asset<GameEvent>("onRewardedVideoClosed"), button.OnVideoClosed);
        });

        /// <summary>"+100": its one clip fades in, rewards and fades out.</summary>
        public static GameObject coinsForVideoPopup => Make("Coins For Video Popup", root =>
        {
            root.AddComponent<Canvas>();
            CoinsForVideoPopup popup = root.AddComponent<CoinsForVideoPopup>();
            popup.onFadedIn = Asset<GameEvent>("onCoinsForVideoFadedIn");
            popup.onRewarded = Asset<GameEvent>("onCoinsForVideoRewarded");
            popup.onCoinsChanged = Asset<GameEvent>("onCoinsChanged");
            popup.onClosed = Asset<GameEvent>("onCoinsForVideoClosed");
            Label(root, "Reward", "+100");
            Animated(root, Engine.DefaultState, "OnFadedIn", Engine.DefaultState, "OnRewarded", Engine.DefaultState, "OnFadedOut");
        });

        /// <summary>The no-ads and video buttons of the highscore debrief, placed left, middle or right.</summary>
        public static GameObject highscoreAdsRibbon => Make("Highscore Ads Ribbon", root =>
        {
            root.AddComponent<Canvas>();
            AdsRibbon ribbon = root.AddComponent<AdsRibbon>();
            ribbon.objOfAdsPanel = Child(root, "Ads Panel");
            ribbon.objOfNoadsButton = Button(root, "No Ads", ribbon.OnNoAds).gameObject;
            ribbon.objOfVideoButtons = Button(root, "Video", ribbon.OnVideo).gameObject;
            ribbon.pointOfLeftAds = Child(root, "Left Point").transform;
            ribbon.pointOfMiddleAds = Child(root, "Middle Point").transform;
            ribbon.pointOfRightAds = Child(root, "Right Point").transform;
        });

        /// <summary>The no-ads offer: Purchase asks billing (which answers unpaid), Cancel closes it.</summary>
        public static GameObject noAdsOfferPerfab => Make("No Ads Offer Popup", root =>
        {
            root.AddComponent<Canvas>();
            NoAdsOfferPopup popup = root.AddComponent<NoAdsOfferPopup>();
            popup.noadsAnimatorComponent = root.AddComponent<Animator>();
            popup.buttonAnimation = root.AddComponent<Animation>();
            popup.priceLabel = Label(root, "Price");
            popup.spinner = Child(root, "Spinner");
            popup.spinner.SetActive(false);
            Button(root, "Purchase", popup.OnPurchaseButton);
            Button(root, "Cancel", popup.OnCancelButton);
        });
    }
}
