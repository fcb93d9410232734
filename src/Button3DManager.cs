using UnityEngine;

/// <summary>
/// Sends screen taps to 3D buttons: the tap's ray from the main camera presses the Button3D whose
/// collider it hits first. Turning this object off turns the buttons of the scene off.
/// </summary>
public class Button3DManager : MonoBehaviour
{
	Button3D pressedButton;

	void Update()
	{
		// The release comes first, so a new press in the same frame starts cleanly.
		if (Input.GetMouseButtonUp(0))
		{
			Release();
		}

		if (Input.GetMouseButtonDown(0))
		{
			Press();
		}
	}

	void Press()
	{
		Button3D button = GetButtonUnderPointer();
		if (button != null && button.isActive)
		{
			pressedButton = button;
			button.PressingAction();
		}
	}

	/// <summary>
	/// The pressed button always gets its release look back; it is clicked only when the pointer
	/// is still over it.
	/// </summary>
	void Release()
	{
		if (pressedButton == null)
		{
			return;
		}

		Button3D button = pressedButton;
		pressedButton = null;
		button.ReleasingAction();

		if (GetButtonUnderPointer() == button)
		{
			button.onClick.Invoke();
		}
	}

	Button3D GetButtonUnderPointer()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			return hit.collider.GetComponent<Button3D>();
		}

		return null;
	}
}
