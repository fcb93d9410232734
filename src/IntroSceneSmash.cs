/*
 * Smash intro scene: Awake hides its character, fader, camera, light and floor, Initialize shows
 * them all again, and Play enables the character and fader animators.
 */
using UnityEngine;
 
public class IntroSceneSmash : IntroScene {
    public Animator characterAnimatorController;
    public Animator faderAnimatorController;
    public GameObject sceneLight;
    public GameObject sceneCamera;
    public GameObject sceneFloor;
 
    void Awake () {
        characterAnimatorController.gameObject.SetActive (false);
        faderAnimatorController.gameObject.SetActive (false);
        sceneCamera.SetActive (false);
        sceneLight.SetActive (false);
        sceneFloor.SetActive (false);
    }
 
    public override void Initialize () {
        characterAnimatorController.gameObject.SetActive (true);
        faderAnimatorController.gameObject.SetActive (true);
		sceneCamera.SetActive (true);
        sceneLight.SetActive (true);
        sceneFloor.SetActive (true);
    }
 
    public override void Play () {
        // Only the two animators are enabled here; the camera, light and floor just need to be
        // active.
        characterAnimatorController.enabled = true;
        faderAnimatorController.enabled = true;
    }
 
    public override void Destroy () {
        // Resolves to Unity's static Object.Destroy, removing this scene's GameObject.
        Destroy (gameObject);
    }
}
