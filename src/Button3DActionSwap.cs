/*
 * Forwards the button's press and release hooks to two inspector-assigned Unity events.
 */
using UnityEngine;
using UnityEngine.Events;

public class Button3DActionSwap : Button3D
{
	[Header("Swap Actions")]
	public UnityEvent pressingAction;
	public UnityEvent releasingAction;
	public override void PressingAction()
	{
		pressingAction.Invoke();
	}
	public override void ReleasingAction()
	{
		releasingAction.Invoke();
	}
}
