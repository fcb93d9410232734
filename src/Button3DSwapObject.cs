/*
 * The press hook hides defaultObject and shows pressedObject; the release hook reverses this.
 */
using UnityEngine;

public class Button3DSwapObject : Button3D
{
	[Header("Swaping Objects")]
	public GameObject defaultObject;
	public GameObject pressedObject;
	public override void PressingAction()
	{
		// Both objects must be assigned, or these calls throw.
		defaultObject.SetActive(false);
		pressedObject.SetActive(true);
	}

	public override void ReleasingAction()
	{
		defaultObject.SetActive(true);
		pressedObject.SetActive(false);
	}
}
