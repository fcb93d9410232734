using UnityEngine;

namespace EverydayCollecting
{
    /// <summary>
    /// Shown after the round that completed the daily challenge: pays coinsToReward when it opens;
    /// the close button hides it and the "hide" clip's end calls OnFadedOut.
    /// </summary>
    public class EverydayCollectingChallengePopup : MonoBehaviour
    {
        public int coinsToReward;
        public Animator animatorComponent;

        public EverydayCollectingDelegate OnDestroyed;

        private bool isClosing;

        void Start()
        {
            RewardCoins();
        }

        void RewardCoins()
        {
            if (CoinsStorage.instance != null)
            {
                CoinsStorage.instance.AddCoins(coinsToReward);
                CoinsStorage.instance.Save();
            }
        }

        public void OnCloseButton()
        {
            if (!isClosing)
            {
                isClosing = true;
                animatorComponent.SetTrigger("hide");
            }
        }

        /// <summary>
        /// Raises OnDestroyed before the popup destroys its own GameObject.
        /// </summary>
        public void OnFadedOut()
        {
            if (OnDestroyed != null)
            {
                OnDestroyed();
            }
            Destroy(gameObject);
        }
    }
}
