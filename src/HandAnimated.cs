/*
 * Fires the animator's punch trigger whenever Punch is called.
 */
using UnityEngine;
 
public class HandAnimated : MonoBehaviour {
    public Animator animatorComponent;
 
    public void Punch() {
        animatorComponent.SetTrigger("punch");
    }
 
}
