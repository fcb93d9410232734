/*
 * Leaves both the press and release hooks of Button3D doing nothing.
 */
using UnityEngine;

public class Button3DEmpty : Button3D
{
	public override void PressingAction() { }
	public override void ReleasingAction() { }
}
