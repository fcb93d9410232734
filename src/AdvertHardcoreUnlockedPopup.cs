/*
 * Popup that reveals its icon, message, try button and close button at 0.3, 0.5, 0.7 and 1.1 s
 * after Start, playing a whoosh and a hardmode advert sound as it opens. The try button opens the
 * hardcore levels store. Closing plays no sound, destroys the popup, and then invokes the optional
 * onDestroy callback.
 */
using System.Collections;
using UnityEngine;

public class AdvertHardcoreUnlockedPopup : MonoBehaviour, IDestroyingDelegate
{
	public GameObject animatedIconObject;
	public GameObject messageLabelObject;
	public GameObject tryButtonObject;
	public GameObject closeButtonObject;

    public Callback onDestroy { get; set; }

	//-------------------------------------------
	public void OnCloseButton ()
	{
		Destroy (gameObject);

		// Destroy is deferred to the end of the frame, so the callback still runs while the object
		// exists.
		if (onDestroy != null) {
			onDestroy ();
		}
	}

	//-------------------------------------------
	public void OnTryButton ()
	{
		PlayButtonClickSound ();

		if (TransitionController.Instance != null) {
			TransitionController.Instance.SwitchScene (Scenes.HardcoreLevelsStore);
		}
	}

	//-------------------------------------------
	private void PlayButtonClickSound ()
	{
		if (AudioController.instance != null) {
			AudioController.instance.PlayUIButtonClick ();
		}
	}

	//-------------------------------------------
	private void Awake ()
	{
		HideAllObjects ();
	}

	private void HideAllObjects ()
	{
		animatedIconObject.SetActive (false);
		messageLabelObject.SetActive (false);
		tryButtonObject.SetActive (false);
		closeButtonObject.SetActive (false);
	}

	//-------------------------------------------
	private void Start ()
	{
		StartCoroutine (Coroutine_ShowObjects ());
		PlayTransitionSound ();
		PlayHardmodeAdvertMusic ();
	}

	private void PlayTransitionSound ()
	{
		// Start needs AudioController.instance to exist, because this call and the advert sound
		// call do not check it for null, unlike the click sound.
		AudioController.instance.PlayTransitionWhoosh ();
	}

	private void PlayHardmodeAdvertMusic ()
	{
		AudioController.instance.PlayAdvertHardmodeSound ();
	}

	private IEnumerator Coroutine_ShowObjects ()
	{
		yield return new WaitForSeconds (0.3f);
		animatedIconObject.SetActive (true);

		yield return new WaitForSeconds (0.2f);
		messageLabelObject.SetActive (true);

		yield return new WaitForSeconds (0.2f);
		tryButtonObject.SetActive (true);

		yield return new WaitForSeconds (0.4f);
		closeButtonObject.SetActive (true);

		yield return null;
	}
}
