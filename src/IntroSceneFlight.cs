/*
 * Flight intro scene: Awake hides its light, character and UI objects, Initialize shows them, and
 * Play enables their animators so they start running.
 */
using UnityEngine;
 
public class IntroSceneFlight : IntroScene {
    public Animator characterAnimatorController;
    public Animator uiAnimatorController;
    public GameObject sceneLight;
 
    void Awake () {
        sceneLight.SetActive (false);
        characterAnimatorController.gameObject.SetActive (false);
        uiAnimatorController.gameObject.SetActive (false);
    }
 
    public override void Initialize () {
        sceneLight.SetActive (true);
        characterAnimatorController.gameObject.SetActive (true);
        uiAnimatorController.gameObject.SetActive (true);
    }
 
    public override void Play () {
        characterAnimatorController.enabled = true;
        uiAnimatorController.enabled = true;
    }
 
    public override void Destroy () {
        // With an argument this calls Unity's static Object.Destroy, removing the whole scene
        // object rather than recursing.
        Destroy (gameObject);
    }
}
