/*
 * Calls Check on every KeyEvent in the list once per frame, in list order.
 */
namespace CylaLin.Input
{
    using System.Collections.Generic;
    using UnityEngine;

    public class KeyEvents : MonoBehaviour
    {
        public List<KeyEvent> events;

        private void Update()
        {
            foreach (var _event in events)
            {
                _event.Check();
            }
        }
    }
}
