using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Turns a horizontal swipe across the screen into an event. A tap that hardly moves raises
/// nothing, so it stays with the 3D buttons. Turning this object off stops the swipes.
/// </summary>
public class ScreenInputManager : MonoBehaviour
{
	/// <summary>
	/// The finger moved to the left, towards the next item.
	/// </summary>
	public UnityEvent onSwipeLeft;
	/// <summary>
	/// The finger moved to the right, towards the previous item.
	/// </summary>
	public UnityEvent onSwipeRight;

	Vector3 pressPosition;
	bool isPressed;

	void Update()
	{
		// The release comes first, so a new press in the same frame starts a new swipe.
		if (Input.GetMouseButtonUp(0))
		{
			Release();
		}

		if (Input.GetMouseButtonDown(0))
		{
			isPressed = true;
			pressPosition = Input.mousePosition;
		}
	}

	/// <summary>
	/// A release without a press seen here, e.g. one that started while this object was off, is
	/// no swipe.
	/// </summary>
	void Release()
	{
		if (!isPressed)
		{
			return;
		}

		isPressed = false;
		float _dx = Input.mousePosition.x - pressPosition.x;

		// As in ItemsStore.SwipeControl, a swipe moves more than a tenth of the screen width, e.g.
		// more than 108 pixels on a 1080-wide screen.
		if (Mathf.Abs(_dx) / Screen.width > 0.1f)
		{
			if (_dx < 0)
			{
				onSwipeLeft.Invoke();
			}
			else
			{
				onSwipeRight.Invoke();
			}
		}
	}
}
