using System;
using UnityEngine;

namespace EverydayCollecting
{
    /// <summary>
    /// The daily challenge of an arcade round: collect itemsToCollect everyday items within one
    /// calendar day. The day's count is kept in PlayerPrefs; the round that reaches it completes
    /// the challenge, so it completes once a day.
    /// </summary>
    public class CollectingChallenge : MonoBehaviour
    {
        public static CollectingChallenge instance;

        public int itemsToCollect = 5;

        private const string dateKey = "EverydayCollectingDate";
        private const string itemsKey = "EverydayCollectingItems";

        private bool isCompletedThisRound;

        void Awake()
        {
            Singleton();
        }

        void Singleton()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void OnItemCollected()
        {
            string _today = DateTime.Now.ToString("yyyy.MM.dd");
            // A count saved on another day starts over.
            int _items = PlayerPrefs.GetString(dateKey, string.Empty) == _today ? PlayerPrefs.GetInt(itemsKey, 0) : 0;
            _items++;

            PlayerPrefs.SetString(dateKey, _today);
            PlayerPrefs.SetInt(itemsKey, _items);
            PlayerPrefs.Save();

            if (_items == itemsToCollect)
            {
                isCompletedThisRound = true;
            }
        }

        public bool IsChallengeComplete()
        {
            return isCompletedThisRound;
        }
    }
}
