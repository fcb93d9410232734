/*
 * Pauses gameplay from its button or from Escape. It deactivates the button, mutes ambient sound,
 * sets Time.timeScale to 0 and spawns the navigation popup. It registers SetUnpaused as that
 * popup's destroy callback, so closing the popup restores ambient sound, the button and normal
 * time.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
	public static PauseButton instance;
	public Button3D buttonComponent;
	public GameObject navigationCanvasPrefab;

	private void Awake()
	{
		if (PauseButton.instance == null) PauseButton.instance = this;
	}

	private void Update()
	{
		this.PauseByEscape();
	}

	private void PauseByEscape()
	{
		if (Input.GetKeyDown(KeyCode.Escape) == true)
		{
			// Escape pauses only when neither the navigation popup nor the no-ads popup is open,
			// so a second popup is never stacked this way.
			if (NavigationPopup.instance == null && NoAdsOfferPopup.instance == null)
			{
				this.Pause();
			}
		}
	}

	public void Pause()
	{
		DeactivateButton();
		SetPaused();
		ShowNavigationPopup();
	}

	private void SetPaused()
	{
		AudioController.instance.MuteGameplayAmbient();
		Time.timeScale = 0f;
	}

	private void SetUnpaused()
	{
		AudioController.instance.PlayGameplayAmbient();
		this.ActivateButton();
		Time.timeScale = 1f;
	}

	private void ShowNavigationPopup()
	{
		GameObject navigationCanvas = Instantiate(navigationCanvasPrefab, Vector3.zero, Quaternion.identity);
		IDestroyingDelegate destroyingDelegate = navigationCanvas.GetComponent<IDestroyingDelegate>();
		destroyingDelegate.onDestroy = new Callback( this.SetUnpaused );
	}

	private void DeactivateButton()
	{
		this.buttonComponent.isActive = false;
	}
	private void ActivateButton()
	{
		this.buttonComponent.isActive = true;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
