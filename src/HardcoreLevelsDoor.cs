/*
 * Asks the shared transition controller to switch to the hardcore levels store scene.
 */
using UnityEngine;
 
public class HardcoreLevelsDoor : MonoBehaviour {
    public void OpenHardcoreLevelsStore() {
        TransitionController.Instance.SwitchScene(Scenes.HardcoreLevelsStore);
    }
}
