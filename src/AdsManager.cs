/*
 * Persistent singleton that fronts the IronSource ad SDK. On Start it loads the saved no-ads flag,
 * or creates and saves it, and then instantiates the handler prefabs. Ad queries and show calls go
 * through IronSourceHandler.instance. An interstitial is shown in two steps: ShowInterstitial
 * spawns a transition object, and OnInterstitialTransitionComplete later shows the ad itself.
 */
using UnityEngine;
using CylaLin.GameEvents;

public class AdsManager : MonoBehaviour
{
	[Header ("IronSource")]
	public GameObject ironsourceHandler;
	public GameObject ironsourceEventHandler;

	[Header ("Faked editor ad prefabs")]
	public GameObject prefabOfFakedRewardedVideo;
	public GameObject prefabOfFakedInterstitial;
	public GameObject prefabOfFakedBanner;

	[Header ("support")]
	public GameObject interstitialTransition;

	[Header ("Events")]
	public GameEvent onNoAdsPurchased;

	/// <summary>
	/// Cached from the save in Start and returned by IsNoAdsPurchased, while the static IsNoAds
	/// rereads the file.
	/// </summary>
	private bool isNoAdsPurchased;

	public static AdsManager instance;

	private void Awake ()
	{
		Singleton ();
	}

	/// <summary>
	/// The first instance is kept across scene loads and duplicates destroyed immediately.
	/// </summary>
	private void Singleton ()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}

	/// <summary>
	/// Reads the save file on each call instead of the cached field, so it can answer without any
	/// instance. It reports false when no file exists.
	/// </summary>
	public static bool IsNoAds()
	{
		AdsSerializableData data = AdsSerializableData.Load ();
        if (data != null)
        {
            if (data.isNoAdsPurchased)
            {
				Debug.Log( "*NOADS*" );
            }
			return data.isNoAdsPurchased;
        } else {
			return false;
		}
	}
		
	private void Start ()
	{
		ProcessPlayerData ();
		InstantiateIronSource ();
		InitFakedBanner ();
	}

	private void InitFakedBanner()
	{
		
	}

	#region Player data
	private void ProcessPlayerData ()
	{
		AdsSerializableData data = AdsSerializableData.Load ();
		// On the first run a save with the flag off is written, so later loads find a file.
		if (data == null) {
			data = new AdsSerializableData ();
			data.isNoAdsPurchased = false;
			this.isNoAdsPurchased = false;

			// Saved before the handler prefabs are instantiated in Start.
			AdsSerializableData.Save (data);
		} else {
			this.isNoAdsPurchased = data.isNoAdsPurchased;
		}
	}
	#endregion

	// -------------------------------------------
	// Inits
	private void InstantiateIronSource()
	{
		Instantiate (ironsourceHandler);
		Instantiate (ironsourceEventHandler);
	}

	// -------------------------------------------
	public bool IsNoAdsPurchased()
	{
		return isNoAdsPurchased;
	}

	// -------------------------------------------
	public void PurchaseNoAds()
	{
		
	}

	public void RefundNoAds()
	{
		
	}

	// -------------------------------------------
	public bool IsRewardedVideoLoaded()
	{
		return IronSourceHandler.instance.IsRewardedVideoAvailable ();
	}

	public void ShowRewardedVideo()
	{
		IronSourceHandler.instance.ShowRewardedVideo ();
	}

	public bool IsInterstitialLoaded()
	{
		return IronSourceHandler.instance.IsInterstitialAvailable ();
	}

	public void ShowInterstitial()
	{
		// Only spawns the transition; the ad is shown later by OnInterstitialTransitionComplete.
		Instantiate (interstitialTransition);
	}

	public void OnInterstitialTransitionComplete()
	{
		IronSourceHandler.instance.ShowInterstitial ();
	}

	public void ShowBanner()
	{
		
	}

	public void HideBanner()
	{
		
	}
}
