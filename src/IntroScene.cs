/*
 * Base for intro scenes with an Initialize, Play, Destroy lifecycle; NotifyOnFinished invokes the
 * optional OnFinished callback when one is set.
 */
using UnityEngine;
 
public abstract class IntroScene : MonoBehaviour {
    public IntroCallback OnFinished { get; set; }
 
    public abstract void Initialize();
 
    public abstract void Play ();
 
    public abstract void Destroy();
 
    public void NotifyOnFinished() {
        if (OnFinished != null) {
            OnFinished ();
        }
    }
}
