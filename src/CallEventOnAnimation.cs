/*
 * Exposes CallEvent so an animation event can invoke animationEvent.
 */
using UnityEngine;
using UnityEngine.Events;

public class CallEventOnAnimation : MonoBehaviour
{
	public UnityEvent animationEvent;
	public void CallEvent() {
		animationEvent.Invoke();
	}
}
