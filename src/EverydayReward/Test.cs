/*
 * At start, configures the assigned popup for the chosen day with a five-minute span.
 */
using UnityEngine;

namespace EverydayReward
{
    public class Test : MonoBehaviour
    {
        public Popup popup;
        public int day;

        private void Start()
        {
            popup.ConfigurePopup(day, new System.TimeSpan(0, 5, 0));
        }
    }
}
