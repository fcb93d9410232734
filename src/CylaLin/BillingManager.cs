/*
 * Keeps a single billing object alive across scenes and exposes the no-ads purchase, restore and
 * price entry points. As written, buying and restoring log a failure and pass a message to
 * ShowPopup, and the price query returns fixed text.
 */
using UnityEngine;

namespace CylaLin {
    public class BillingManager : MonoBehaviour {
        public static BillingManager instance = null;

        public static string PRODUCT_NOADS = "noads";
        public static string PRODUCT_NOADS_ANDROID = "com.telbetor.bouncyhills.noads";
        public static string PRODUCT_NOADS_IOS = "com.telbetor.bouncyhills.noads";

        private bool canMakePayments = false;

        private void Awake()
        {
            Singleton();
        }

        /// <summary>
        /// The first instance survives scene loads; any later copy is destroyed immediately so only
        /// one handles billing.
        /// </summary>
        void Singleton()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                DestroyImmediate(gameObject);
            }
        }

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Reports one unit of the product to Tenjin, and only when the price string parses as a
        /// double; an unparseable price sends nothing.
        /// </summary>
        private void AnalyticsOnPurchasing(string id, string currency, string price)
        {
            Debug.Log("TENGIN PURCHASE EVENT");

            BaseTenjin tenjinInstance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
            double parsedPrice;

            if (System.Double.TryParse(price, out parsedPrice))
            {
                tenjinInstance.Transaction(id, currency, 1, parsedPrice, null, null, null);
            }
        }

        public void RestorePurchases()
        {
            // fail
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            ShowPopup("Restore Purchases Fail", "Not supported on this platform.");
        }

        private void ShowPopup(string title, string message)
        {
        }

        #region Example

        public string GetPriceNoAds()
        {
            return "NOT CONNECTED";
        }

        /// <summary>
        /// Routes through the generic product key rather than a platform-specific one.
        /// </summary>
        public void PurchaseNoAds()
        {
            BuyProductID(PRODUCT_NOADS);
        }

        private void BuyProductID(string productId)
        {
            // fail
            Debug.Log("BuyProductID FAIL. Not initialized.");
            ShowPopup("Buy product fail", "Billing service not initialized.");
        }

        private void OnNoAdsPurchased()
        {
        }

        private void OnNoAdsRefunded()
        {
        }

        #endregion Example
    }
}
