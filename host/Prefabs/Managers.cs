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

        public static GameObject servicesManager => Make("Services Manager", root => root.AddComponent<ServicesManager>());

        public static GameObject billingManager => Make("Billing Manager", root => root.AddComponent<BillingManager>());
    }
}
