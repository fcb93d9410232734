using UnityEngine;
 
/// <summary>
/// Holds a list of keybinds set in the inspector and does no work each frame.
/// </summary>
public class HelperKeybinds : MonoBehaviour {
 
    public Keybind[] keybinds;
 
    // Update is called once per frame
    void Update () {
    }
 
}
