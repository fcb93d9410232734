using UnityEngine;
 
/// <summary>
/// Holds a list of keybinds set in the inspector and checks them each frame.
/// </summary>
public class HelperKeybinds : MonoBehaviour {
 
    public Keybind[] keybinds;
 
    // Update is called once per frame
    void Update () {
        foreach (Keybind keybind in keybinds)
            keybind.Check();
    }
 
}
