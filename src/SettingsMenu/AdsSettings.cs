/*
 * Controls the ads section of the settings menu: the remove-ads button starts a no-ads purchase
 * through BillingManager, and OnNoAdsPurchased then hides that button and moves the restore and
 * GDPR buttons to fixed positions. DisableControl and EnableControl toggle a flag that makes the
 * remove-ads button ignore presses while it is off.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin;
using CylaLin.Components;

namespace SettingsMenu
{
    public class AdsSettings : MonoBehaviour, ISubSettings
    {
        public GameObject NoAdsOfferPerfab;

        public GameObject buttonNoAds;
        public GameObject buttonRestore;
        public GameObject buttonGDPR;

        bool isEnabled = true;

        public void DisableControl()
        {
            isEnabled = false;
        }

        public void EnableControl()
        {
            isEnabled = true;
        }

        void Start()
        {
        }

        public void OnNoAdsPurchased()
        {
            buttonNoAds.SetActive(false);

            Vector2 newRestorePosition = new Vector2(0, -95f);
            Vector2 newGDPRPosition = new Vector2(0, -270f);

            RectTransform rectTransformRestore = buttonRestore.GetComponent<RectTransform>();
            RectTransform rectTransformGDPR = buttonGDPR.GetComponent<RectTransform>();

            rectTransformRestore.anchoredPosition = newRestorePosition;
            // The restore button's CanvasProceduralSwing is given the same value as its
            // InitialPosition; the GDPR button gets no such update.
            buttonRestore.GetComponent<CanvasProceduralSwing>().InitialPosition = newRestorePosition;

            rectTransformGDPR.anchoredPosition = newGDPRPosition;
        }

        public void OnRemoveAdsButton()
        {
            if (isEnabled)
            {
                PlayButtonSound();

                // The purchase is skipped when no BillingManager exists; the click sound still
                // plays.
                if (BillingManager.instance != null)
                {
                    BillingManager.instance.PurchaseNoAds();
                }
            }
        }

        void OnAdsOfferClosed()
        {
            EnableSettingsMenuControl();
        }

        /// <summary>
        /// Blocks settings menu input while the offer popup is open; the popup's OnDestroy callback
        /// restores it, and the popup is told not to notify the ads manager when it closes.
        /// </summary>
        void InstantiateNoAdsOffer()
        {
            DisableSettingsMenuControl();

            NoAdsOfferPopup noAdsOfferPopup = Instantiate(NoAdsOfferPerfab).GetComponent<NoAdsOfferPopup>();
            noAdsOfferPopup.OnDestroy = OnAdsOfferClosed;

            noAdsOfferPopup.ShouldNotifyAdsManagerOnClosed = false;
        }

        void EnableSettingsMenuControl()
        {
            SettingsMenu.instance.SetControlEnabled(true);
        }

        void DisableSettingsMenuControl()
        {
            SettingsMenu.instance.SetControlEnabled(false);
        }

        void PlayButtonSound()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }
    }
}
