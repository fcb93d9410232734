/*
 * Turns mouse-button or touch presses into UnityEvents by screen region, but only while no
 * GameplayMenu instance exists.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnPlayerTap : MonoBehaviour
{
	public UnityEvent onAnyTap;
	public UnityEvent onLeftTap;
	public UnityEvent onRightTap;
	public UnityEvent onBottomTap;
	private int _height;
	private int _width;
	private void Awake()
	{
	}
	private void DisableForIntro()
	{
		if (MonoInitializator.instance != null)
		{
			MonoEnumState monoEnumState = MonoInitializator.instance.statement;
			if (monoEnumState == MonoEnumState.Simple || monoEnumState == MonoEnumState.NextAsNew)
			{
				gameObject.GetComponent<OnPlayerTap>().enabled = false;
			}
		}
	}
	private void Start()
	{
		// Screen size is read once here, so the region tests do not pick up later resolution
		// changes.
		_height = Screen.height;
		_width = Screen.width;
	}
	private void OnAnyTap()
	{
		if (onAnyTap != null)
		{
			onAnyTap.Invoke();
		}
	}
	private void OnLeftTap()
	{
		if (onLeftTap != null)
		{
			onLeftTap.Invoke();
		}
	}
	private void OnRightTap()
	{
		if (onRightTap != null)
		{
			onRightTap.Invoke();
		}
	}
	private void OnBottomTap()
	{
		if (onBottomTap != null)
		{
			onBottomTap.Invoke();
		}
	}
	private void Update()
	{
		if (GameplayMenu.instance == null)
		{
			// One press fires onAnyTap, then either left or right, split at half the width, plus
			// onBottomTap when below 80% of the height. On a 1000×1000 screen, a press at (300,
			// 700) fires any, left and bottom.
			if (Input.GetMouseButtonDown(0))
			{
				OnAnyTap();
				if (Input.mousePosition.x < _width * 0.5f)
				{
					OnLeftTap();
				}
				else
				{
					OnRightTap();
				}
				if (Input.mousePosition.y < _height * 0.8f)
				{
					OnBottomTap();
				}
			}
		}
	}
}
