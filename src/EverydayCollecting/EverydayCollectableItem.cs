using UnityEngine;

namespace EverydayCollecting
{
    /// <summary>
    /// An item of the daily collecting challenge, on layer 24; the chicken's trigger calls
    /// InteractWithCharacter.
    /// </summary>
    public class EverydayCollectableItem : MonoBehaviour
    {
        /// <summary>
        /// Guards against one item counting twice when several contacts arrive before it is hidden.
        /// </summary>
        private bool isActive = true;

        public void InteractWithCharacter()
        {
            if (isActive)
            {
                isActive = false;

                if (CollectingChallenge.instance != null)
                {
                    CollectingChallenge.instance.OnItemCollected();
                }

                gameObject.SetActive(false);
            }
        }
    }
}
