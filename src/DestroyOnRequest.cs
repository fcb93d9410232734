/*
 * Destroys the GameObject this component sits on when another caller invokes DestroyObject.
 */
using UnityEngine;

public class DestroyOnRequest : MonoBehaviour {

	public void DestroyObject()
	{
		Destroy (this.gameObject);
	}
}
