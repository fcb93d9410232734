namespace CylaLin.Input
{
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// A key and the response invoked in the frame the key is pressed.
    /// </summary>
    [System.Serializable]
    public class KeyEvent
    {
        public KeyCode key;

        public UnityEvent responce;

        public void Check()
        {
            // This namespace is also called Input, so Unity's class is named in full.
            if (UnityEngine.Input.GetKeyDown(key))
            {
                responce.Invoke();
            }
        }
    }
}
