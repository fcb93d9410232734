using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A button in the 3D scene, pressed through its collider by Button3DManager. Subclasses give the
/// look of the press and release; onClick runs when a press is released over the button.
/// </summary>
public abstract class Button3D : MonoBehaviour
{
	/// <summary>
	/// An inactive button ignores presses.
	/// </summary>
	public bool isActive = true;
	public UnityEvent onClick;

	public abstract void PressingAction();
	public abstract void ReleasingAction();
}
