/*
 * Tears down the intro by detaching and activating the animated camera so it survives, then
 * destroying both scene roots immediately. It then forces garbage collection and unloads
 * unreferenced assets.
 */
using UnityEngine;

public class SceneControllerIntro : MonoBehaviour, ISceneControllerDestroyable {

    public GameObject sceneA;
    public GameObject sceneB;
    public GameObject animatedCamera;



    public void DestroyScene()
    {
        DestroyScenes();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        Debug.Log("Unload intro sources");
    }

    void DestroyScenes()
    {
        animatedCamera.transform.parent = null;
        animatedCamera.SetActive(true);
        DestroyImmediate(sceneA);
        DestroyImmediate(sceneB);
        sceneA = null;
        sceneB = null;
    }
}
