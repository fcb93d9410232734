using System;
using UnityEngine;

namespace EverydayReward
{
    /// <summary>
    /// Gives the daily coins: once per calendar day it opens the popup for the next day of the
    /// cycle; the day it was collected is saved in SerializableData. With nothing to give it cancels
    /// at once.
    /// </summary>
    public class Client : MonoBehaviour
    {
        public Popup popup;

        public ClientDelegate OnRewardComplete;
        public ClientDelegate OnRewardCancelled;

        private int day;

        /// <summary>
        /// Runs after the spawner has set the delegates.
        /// </summary>
        private void Start()
        {
            SerializableData loadedData = SerializableData.Load();

            if (loadedData == null)
            {
                ShowPopup(0);
            }
            else if (loadedData.LastTimePoint.Date < DateTime.Now.Date)
            {
                ShowPopup((loadedData.Index + 1) % popup.rewards.Length);
            }
            else
            {
                Cancel();
            }
        }

        private void ShowPopup(int _day)
        {
            this.day = _day;

            popup.OnRewarded = SaveRewardTime;
            popup.OnClosed = Complete;
            popup.gameObject.SetActive(true);
            // Time left until the next reward, at midnight.
            popup.ConfigurePopup(_day, DateTime.Today.AddDays(1) - DateTime.Now);
        }

        private void SaveRewardTime()
        {
            SerializableData dataToSave = new SerializableData();
            dataToSave.LastTimePoint = DateTime.Now;
            dataToSave.Index = this.day;

            SerializableData.Save(dataToSave);
        }

        private void Complete()
        {
            if (OnRewardComplete != null)
            {
                OnRewardComplete();
            }
            Destroy(gameObject);
        }

        private void Cancel()
        {
            if (OnRewardCancelled != null)
            {
                OnRewardCancelled();
            }
            Destroy(gameObject);
        }
    }
}
