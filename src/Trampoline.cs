/*
 * Holds public damping and acceleration values and plays the trampoline_animation clip when
 * Animate is called.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
    public Animation animation;
    
    public float horizontalVelocityDamping;
    public float verticalAcceleration;

    public float angularAcceleration;

    public void Animate()
    {
        animation.Play("trampoline_animation");
    }
}
