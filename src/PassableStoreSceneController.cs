/*
 * Turns off input in this scene by deactivating both the touch listener and the buttons objects.
 */
using UnityEngine;

public class PassableStoreSceneController : MonoBehaviour, ISceneControllerDisableable
{
    public GameObject touchListener;
    public GameObject buttonsManager;
    
    public void DisableSceneControl()
    {
        touchListener.SetActive(false);
        buttonsManager.SetActive(false);
    }
}
