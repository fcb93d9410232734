/*
 * Moves one shared rect to the given anchored position, then fires a burst of 30 particles from
 * either the coin or the spark system.
 */
using UnityEngine;

namespace EverydayReward
{
	public class PopupParticles : MonoBehaviour 
	{
		public ParticleSystem coins;
		public ParticleSystem sparks;

        public RectTransform rectTransform;

		public void EmitCoins(Vector2 _anchoredPosition)
		{
			this.rectTransform.anchoredPosition = _anchoredPosition;
			coins.Emit(30);
		}

		public void EmitSparks(Vector2 _anchoredPosition)
		{
            this.rectTransform.anchoredPosition = _anchoredPosition;
            sparks.Emit(30);
		}
	}
}
