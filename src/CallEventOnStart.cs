/*
 * Invokes onStart in Unity's Start callback and onDestroy when the component is destroyed.
 */
using UnityEngine;
using UnityEngine.Events;

public class CallEventOnStart : MonoBehaviour
{
	public UnityEvent onStart;
	public UnityEvent onDestroy;

	void Start() {
		if(onStart != null) {
			onStart.Invoke();
		}
	}

	void OnDestroy() {
		if(onDestroy != null) {
			onDestroy.Invoke();
		}
	}
}
