/*
 * Shrinks a UI element uniformly when the screen's height-to-width ratio falls below 2, and also
 * hosts button handlers that show a rewarded video through SDKManager and grant 100 coins. Start
 * sets the reference ratio and applies the scale once. The scale goes to the assigned
 * RectTransform, or else to this object's transform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using CylaLin.Promotion;

namespace CylaLin.Components
{
    public class ConstantVerticalScale : MonoBehaviour
    {
        public RectTransform rectTransform;
        /// <summary>
        /// Reference height-to-width ratio, which Start sets to 2 before scaling.
        /// </summary>
        float initialAspect;

        void Reset()
        {
            if (rectTransform == null)
            {
                rectTransform = this.gameObject.GetComponent<RectTransform>();    
                initialAspect = 2.0f;
            }
        }

        void Start()
        {
            initialAspect = 2.0f;
            ProcessScale();
        }

        void ProcessScale()
        {
            float myAspect = (float)Screen.height / (float)Screen.width;
            // On a 1080x1920 portrait screen the ratio is about 1.78, giving a scale of about
            // 0.89. Taller screens give more than 1, which is clamped, so the element never grows.
            float scale2 = myAspect / initialAspect;
            if (scale2 > 1) scale2 = 1;
            ApplyScaleToRectTransform(scale2);
        }

        void ApplyScaleToRectTransform (float _scale)
        {
            // Falls back to this object's own transform when no RectTransform is assigned.
            if (rectTransform != null)
                rectTransform.localScale = new Vector3(_scale, _scale, _scale);
                
            else
                this.transform.localScale = new Vector3(_scale, _scale, _scale);
        }

        public void OnClickADFunc()
        {
            // In the callback, coins are granted only if CoinsStorage exists, but the button under
            // Buttons/myvideoPanel is destroyed either way.
            SDKManager.Instance.Video(() =>
            {
                if (CoinsStorage.instance != null)
                {
                    CoinsStorage.instance.AddCoins(100);
                    CoinsStorage.instance.Save();
                    DebriefingCoinsLabel.instance.UpdateCoinsLabel();
                }
                Destroy(transform.Find("Buttons/myvideoPanel/RewardedVideoButton").gameObject);
            }, null);
        }

        public void OnStoreClickADFunc()
        {
            // Same flow as OnClickADFunc, but it refreshes the store coin display and removes the
            // button under VideoPanel.
            SDKManager.Instance.Video(() =>
            {
                if (CoinsStorage.instance != null)
                {
                    CoinsStorage.instance.AddCoins(100);
                    CoinsStorage.instance.Save();
                    CharactersStoreCoinsUI.instance.UpdateCoins();
                }
                Destroy(transform.Find("VideoPanel/RewardedVideoButton").gameObject);
            }, null);
        }       
    }
}
