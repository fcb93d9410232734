/*
 * Grants a fixed coin amount to the shared coin storage, then plays optional coin and spark bursts
 * at this popup's anchored position. RewardCoins always runs these two steps in that order.
 */
using UnityEngine;

namespace EverydayReward
{
    public class PopupCoinsReward : MonoBehaviour
    {
        public int coinsToReward;
        public PopupParticles popupParticles;
        public bool shouldEmitCoinsParticles;
        public bool shouldEmitSparksParticles;
        public RectTransform rectTransform;

        public void RewardCoins()
        {
            AddCoinsToStorage();
            EmitParticles();
        }

        private void AddCoinsToStorage()
        {
            // With no storage instance the coins are dropped without error, but the particles
            // still emit.
            if (CoinsStorage.instance != null)
            {
                CoinsStorage.instance.AddCoins(coinsToReward);
                CoinsStorage.instance.Save();
            }
        }

        private void EmitParticles()
        {
            if (shouldEmitCoinsParticles)
                popupParticles.EmitCoins(this.rectTransform.anchoredPosition);

            if (shouldEmitSparksParticles)
                popupParticles.EmitSparks(this.rectTransform.anchoredPosition);
        }
    }
}
