/*
 * Relays a finished signal to the subscribed intro scene's callback.
 */
using UnityEngine;
 
public class IntroSceneObserver : MonoBehaviour {
    public IntroScene subscriber;
 
    public void OnFinished() {
        subscriber.NotifyOnFinished ();
    }
}
