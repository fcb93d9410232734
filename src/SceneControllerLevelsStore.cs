/*
 * Implements the save, disable and destroy scene-controller interfaces with methods that each only
 * write a log message.
 */
using UnityEngine;
public class SceneControllerLevelsStore : MonoBehaviour, ISceneControllerSaveable, ISceneControllerDisableable, ISceneControllerDestroyable
{
    public void SaveSceneData()
    {
        Debug.Log("Saving scene");
    }

    public void DisableSceneControl()
    {
        Debug.Log("Disabling control");
    }

    public void DestroyScene()
    {
        Debug.Log("Destroying scene");
    }
}
