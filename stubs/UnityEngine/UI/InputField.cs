// Stand-in for Unity's InputField (UnityEngine.UI): keeps its text; its onEndEdit listeners run when the
// host ends an edit.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
    }
}
