/*
 * Binds a key to a UnityEvent. GetKeyDown is true only on the press frame, so Check must be polled
 * every frame; a null event is skipped.
 */
using UnityEngine.Events;
using UnityEngine;

[System.Serializable]
public class Keybind
{
    public string name;
    public KeyCode key;
    public UnityEvent action;

    public void Check()
    {
        if (Input.GetKeyDown(key) && action != null)
        {
            action.Invoke();
        }
    }
}
