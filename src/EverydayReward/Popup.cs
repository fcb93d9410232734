using System;
using UnityEngine;
using UnityEngine.UI;

namespace EverydayReward
{
    /// <summary>
    /// The daily reward window: one PopupCoinsReward per day of the cycle. The collect button pays
    /// the configured day and hides the window; the "hide" clip's end calls OnFadedOut.
    /// </summary>
    public class Popup : MonoBehaviour
    {
        public PopupCoinsReward[] rewards;
        public Text timeLabel;
        public Animator animatorComponent;

        public ClientDelegate OnRewarded;
        public ClientDelegate OnClosed;

        private int day;
        private bool isCollected;

        public void ConfigurePopup(int _day, TimeSpan _timeToNextReward)
        {
            this.day = _day;
            timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", (int)_timeToNextReward.TotalHours, _timeToNextReward.Minutes, _timeToNextReward.Seconds);
        }

        /// <summary>
        /// Pays once: further taps while the window hides do nothing.
        /// </summary>
        public void OnCollectButton()
        {
            if (isCollected)
                return;

            isCollected = true;
            rewards[day].RewardCoins();
            if (CoinsUIGameplay.instance != null)
            {
                CoinsUIGameplay.instance.UpdateUI();
            }

            if (OnRewarded != null)
            {
                OnRewarded();
            }

            animatorComponent.SetTrigger("hide");
        }

        public void OnFadedOut()
        {
            if (OnClosed != null)
            {
                OnClosed();
            }
            Destroy(gameObject);
        }
    }
}
