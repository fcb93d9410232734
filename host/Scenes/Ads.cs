// The ads part's scenes. AdsServices are objects of the first scene. The game loads neither "Ads"
// nor "Promo" by name: "Ads" holds the ad parts that no scene the game loads places (the video
// ribbon, the lite debrief's offers, the reward and cup popups, the no-ads offer, the facebook
// button) with the least AdsManager they need; "Promo" is the consent and promotion screen that
// leads into the game. Both are registered, so `load Ads` and `load Promo` reach them.
namespace Host
{
    using System.Collections.Generic;
    using CylaLin.Containers;
    using CylaLin.Containers.Internal;
    using CylaLin.GameEvents;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class GameScenes
    {
        /// <summary>
        /// The first scene's ad objects, kept across loads: the monetization metrics, counting the
        /// events of the rounds, offers and ads, and the cross-promo square.
        /// </summary>
        public static void AdsServices()
        {
            GameObject go = new GameObject("Monetization Metrics");
            MonetizationMetrics metrics = go.AddComponent<MonetizationMetrics>();
            metrics.levelProgress = Prefabs.Asset<FloatParameter>("levelProgress");
            metrics.instantInterstitialTimerInEditor = Prefabs.Asset<BoolParameter>("instantInterstitialTimerInEditor");
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onLevelStart"), metrics.OnLevelStart);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onLevelComplete"), metrics.OnLevelComplete);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("eventOnPlayerDie"), metrics.OnPlayerLose);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onSkipLevelOffer"), metrics.OnSkipLevelOffer);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onReviveOffer"), metrics.OnReviveOffer);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onRewardedVideoComplete"), metrics.OnRewardedVideoClosed);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onRewardedVideoClosed"), metrics.OnRewardedVideoClosed);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onInterstitialClosed"), metrics.OnInterstitialClosed);
            new GameObject("Cross-Promo Square").AddComponent<UITelbetorSquareManager>();
        }

        /// <summary>
        /// A lite debrief: the coins HUD, the video ribbon whose watched video brings the coins
        /// reward popup (which then shows the gamble offer), the cup popup, the no-ads offer and the
        /// facebook button; with the AdsManager, billing and game-wide objects they reach.
        /// </summary>
        public static void Ads()
        {
            MainCamera();
            Object.Instantiate(Prefabs.audioController);
            Object.Instantiate(Prefabs.modules);
            Object.Instantiate(Prefabs.transitionController);
            new GameObject("Coins Storage").AddComponent<CoinsStorage>();
            new GameObject("Billing Manager").AddComponent<CylaLin.BillingManager>();
            Prefabs.AdsManagerParts(new GameObject("Ads Manager"));
            Object.Instantiate(Prefabs.coinsUIObject);

            GameObject canvas = new GameObject("Debrief Lite");
            canvas.AddComponent<Canvas>();
            DebriefLiteOffer offers = canvas.AddComponent<DebriefLiteOffer>();
            offers.gamblingOfferObject = Prefabs.Button(canvas, "Gamble", offers.OnGamblingButton).gameObject;
            offers.videoOfferObject = Prefabs.Button(canvas, "Video Offer", offers.OnVideoButton).gameObject;

            GameObject reward = Prefabs.Child(canvas, "Reward Coins Popup");
            reward.SetActive(false);
            RewardCoinsPopup popup = reward.AddComponent<RewardCoinsPopup>();
            popup.canvasAnimation = reward.AddComponent<Animation>();
            popup.coinsLabel = Prefabs.Label(reward, "Reward Coins");
            popup.labelTransform = popup.coinsLabel.transform;
            popup.labelAnimation = popup.coinsLabel.gameObject.AddComponent<Animation>();
            popup.alignComponent = reward.AddComponent<AlignObjectWithTextCanvas>();
            popup.alignComponent.text = popup.coinsLabel;
            popup.alignComponent.alignedObject = Prefabs.Child(reward, "Coin Icon").AddComponent<RectTransform>();

            VideoRibbon ribbon = Prefabs.Child(canvas, "Video Ribbon").AddComponent<VideoRibbon>();
            ribbon.buttonsManagerObject = Prefabs.Child(ribbon.gameObject, "Ribbon Buttons");
            ribbon.videoButtonObject = Prefabs.Button(ribbon.buttonsManagerObject, "Video", ribbon.OnVideoButton).gameObject;
            Prefabs.Listen(ribbon.gameObject, Prefabs.Asset<GameEvent>("onRewardedVideoComplete"), ribbon.DestroyRibbon, () => reward.SetActive(true));
            Prefabs.Listen(ribbon.gameObject, Prefabs.Asset<GameEvent>("onRewardedVideoClosed"), ribbon.DestroyRibbon);

            GameObject cup = Prefabs.Child(canvas, "Cup Popup");
            RewardingCupPopup cupPopup = cup.AddComponent<RewardingCupPopup>();
            cupPopup.cupSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
            cupPopup.cupSprite = Prefabs.Child(cup, "Cup").AddComponent<Image>();
            cupPopup.cupAnimationComponent = cup.AddComponent<Animation>();
            Engine.AttachAnimationEvent(cup, "RewardingCupFadeout", "OnFadedOut");
            cupPopup.animatedIconObject = Prefabs.Child(cup, "Cup Icon");
            cupPopup.messageLabelObject = Prefabs.Label(cup, "Cup Message", "NEW CUP!").gameObject;
            cupPopup.closeButtonObject = Prefabs.Button(cup, "Close Cup", cupPopup.OnCloseButton).gameObject;
            Prefabs.Button(cup, "Try", cupPopup.OnTryButton);

            Object.Instantiate(Prefabs.noAdsOfferPerfab);
            Prefabs.Button(canvas, "Facebook", canvas.AddComponent<FacebookButton>().Open);
        }

        /// <summary>
        /// The consent and promotion screen that the promotion SDK drives through its callbacks:
        /// consent given or refused is kept in globalOptIn and told to the GDPR controller (which
        /// starts analytics and facebook on consent); a promotion closed or failing to load leads
        /// into the game's first scene.
        /// </summary>
        public static void Promo()
        {
            MainCamera();
            GameObject go = new GameObject("Promotion");
            KetchappPromotionController promo = go.AddComponent<KetchappPromotionController>();
            promo.gameSceneName = "First";
            promo.onOptIn = Prefabs.Asset<GameEvent>("onOptIn");
            promo.onOptOut = Prefabs.Asset<GameEvent>("onOptOut");
            promo.globalOptIn = Prefabs.Asset<BoolParameter>("globalOptIn");

            GDPRController gdpr = new GameObject("GDPR Controller").AddComponent<GDPRController>();
            gdpr.analytics = ScriptableObject.CreateInstance<InstantiationSet>();
            gdpr.analytics.objects.Add(new InstantiatedObject { name = "Analytics", gameObject = Engine.Prefab("Analytics") });
            gdpr.facebook = Engine.Prefab("Facebook Holder");
            Prefabs.Listen(gdpr.gameObject, Prefabs.Asset<GameEvent>("onOptIn"), gdpr.OnOptIn);
            Prefabs.Listen(gdpr.gameObject, Prefabs.Asset<GameEvent>("onOptOut"), gdpr.OnOptOut);
        }
    }
}
