using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdsRibbon : MonoBehaviour
{
	[Header ("Ads objects")]
	public GameObject objOfAdsPanel;
	public GameObject objOfNoadsButton;
	public GameObject objOfVideoButtons;

	[Header ("Positions for ads buttons")]
	public Transform pointOfLeftAds;
	public Transform pointOfMiddleAds;
	public Transform pointOfRightAds;

	/// <summary>
	/// Keeps the running sequence so Hide can stop it part way.
	/// </summary>
	private IEnumerator show_ads_coroutine;

	public void OnNoAds ()
	{
		Debug.Log (" Ads Ribon On NOADS");
	}

	public void OnVideo ()
	{
		Debug.Log (" Ads Ribon On Video");
	}

	/// <summary>
	/// Each Show stops the running coroutine before starting a new one, so Hide stops the only one.
	/// </summary>
	public void ShowNoAdsOnly ()
	{
		if (show_ads_coroutine != null)
			StopCoroutine (show_ads_coroutine);
		show_ads_coroutine = Show_Ads_Coroutine (true, false);
		StartCoroutine (show_ads_coroutine);
	}

	public void ShowVideoOnly ()
	{
		if (show_ads_coroutine != null)
			StopCoroutine (show_ads_coroutine);
		show_ads_coroutine = Show_Ads_Coroutine (false, true);
		StartCoroutine (show_ads_coroutine);
	}

	public void ShowNoadsWithVideo ()
	{
		if (show_ads_coroutine != null)
			StopCoroutine (show_ads_coroutine);
		show_ads_coroutine = Show_Ads_Coroutine (true, true);
		StartCoroutine (show_ads_coroutine);
	}

	private IEnumerator Show_Ads_Coroutine (bool enableNoAds, bool enableVideo)
	{
		// Activate ads panels
		objOfAdsPanel.SetActive (true);
		// The panel appears 0.2 s before any button.
		yield return new WaitForSeconds (0.2f);	

		// Both flags are plain bools, so & gives the same result as &&.
		if (enableNoAds & enableVideo) {
			// Set position of One ad button (Left position)
			objOfNoadsButton.transform.position = pointOfLeftAds.position;
			objOfNoadsButton.SetActive (true);		// Ativate Button
			yield return new WaitForSeconds (0.2f);

			// Set position of Another ad button (Right position)
			objOfVideoButtons.transform.position = pointOfRightAds.position;
			// After the second wait the video button is enabled only if the ribbon is still active
			// in the hierarchy.
			if (this.gameObject.activeInHierarchy) {
				objOfVideoButtons.SetActive (true);		// Ativate Button
			}
		} else if (enableNoAds) {
			// Set position of One ad button (Center position)
			objOfNoadsButton.transform.position = pointOfMiddleAds.position;
			objOfNoadsButton.SetActive (true);			// Ativate Button

		} else if (enableVideo) {
			// Set position of Another ad button (Center position)
			objOfVideoButtons.transform.position = pointOfMiddleAds.position;
			objOfVideoButtons.SetActive (true);		// Ativate Button
		}
			
		yield return null;
	}

	public void Hide ()
	{
		// Null until the first Show call.
		if (show_ads_coroutine != null)
			StopCoroutine (show_ads_coroutine);
		objOfAdsPanel.SetActive (false);
		objOfNoadsButton.SetActive (false);
		objOfVideoButtons.SetActive (false);
	}

	/// <summary>
	/// Everything starts hidden, so nothing shows before a Show call.
	/// </summary>
	private void Awake ()
	{
		ObjectsHideAll ();
	}

	private void ObjectsHideAll ()
	{
		objOfAdsPanel.SetActive (false);
		objOfNoadsButton.SetActive (false);
		objOfVideoButtons.SetActive (false);
	}
}
