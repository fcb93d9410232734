// The managers that MonoInitializator spawns once through Modules: the facebook holder, the ads,
// services and billing managers.
namespace Host
{
    using CylaLin;
    using UnityEngine;

    public static partial class Prefabs
    {
        /// <summary>The holder of the Facebook SDK, which the game's code never calls: an empty object.</summary>
        public static GameObject facebookHolder => Make("Facebook Holder", root => { });

        public static GameObject adsManager => Make("Ads Manager", AdsManagerParts);

        /// <summary>The game service's front, posting to the arcade's leaderboard, with the achievements
        /// unlocked again on each connection.</summary>
        public static GameObject servicesManager => Make("Services Manager", root =>
        {
            root.AddComponent<ServicesManager>().leaderboardId = "arcade";
            root.AddComponent<AchievementsManager>().achievements = new System.Collections.Generic.List<CylaLin.Achievements.Achievement>(ScoreAchievements());
        });

        public static GameObject billingManager => Make("Billing Manager", root => root.AddComponent<BillingManager>());
    }
}
