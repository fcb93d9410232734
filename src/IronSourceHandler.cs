/*
 * Bridges the IronSource ads SDK to the game's GameEvent assets. Start subscribes private handlers
 * to the SDK's static events, each handler raises the matching GameEvent, and OnDestroy removes
 * the same subscriptions. The public methods let other code load and show rewarded videos,
 * interstitials and a bottom banner; the rewarded and interstitial show calls check availability
 * first. A rewarded result is decided after the ad closes: the reward callback only sets a flag,
 * and a delayed coroutine started on close reads it to raise either the complete or the closed
 * event.
 */
using System.Collections;
using UnityEngine;

public class IronSourceHandler : MonoBehaviour
{
    public static IronSourceHandler instance;

    /// <summary>
    /// Set by the reward callback and cleared once the complete event is raised, so one reward
    /// yields one complete event.
    /// </summary>
    private bool isRewardedVideoWatched;
    public static string appKey = "YOUR_IRONSOURCE_APP_KEY";

    public CylaLin.GameEvents.GameEvent onRewardedVideoClosed;
    public CylaLin.GameEvents.GameEvent onRewardedVideoEnded;
    public CylaLin.GameEvents.GameEvent onRewardedVideoComplete;
    public CylaLin.GameEvents.GameEvent onRewardedVideoLoaded;
    public CylaLin.GameEvents.GameEvent onInterstitialClosed;
    public CylaLin.GameEvents.GameEvent onInterstitialLoaded;
    public CylaLin.GameEvents.GameEvent onBannerLoaded;

    private void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        // Only the first handler claims instance and survives scene loads; a later copy leaves
        // instance unchanged and is not destroyed here.
        if (instance == null)
        {
            instance = this; 
            GameObject.DontDestroyOnLoad(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        HandleRewardedVideoCallbacks();
        HandleInterstitialCallbacks();
        HandleBannerCallbacks();
    }

    void OnDestroy()
    {
        // The SDK's events are static, so a destroyed handler must leave them.
        IronSourceEvents.onRewardedVideoAdClosedEvent -= OnRewardedVideoClosed;
        IronSourceEvents.onRewardedVideoAdEndedEvent -= OnRewardedVideoEnded;
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= OnRewardedVideoComplete;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= OnRewardedVideoAvailabilityChanged;
        IronSourceEvents.onInterstitialAdClosedEvent -= OnInterstitialClosed;
        IronSourceEvents.onInterstitialAdReadyEvent -= OnInterstitialLoaded;
        IronSourceEvents.onBannerAdLoadedEvent -= OnBannerLoaded;
    }

    void OnApplicationPause(bool isPaused)
    {
        // Forwards Unity's pause and resume to the SDK.
        IronSource.Agent.onApplicationPause(isPaused);
    }

    #region Rewarded Video

    public void ShowRewardedVideo()
    {
        // When no video is ready the call does nothing and no event is raised.
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();
        }
    }

    public bool IsRewardedVideoAvailable()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    void HandleRewardedVideoCallbacks()
    {
        IronSourceEvents.onRewardedVideoAdClosedEvent += OnRewardedVideoClosed;
        IronSourceEvents.onRewardedVideoAdEndedEvent += OnRewardedVideoEnded;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += OnRewardedVideoComplete;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += OnRewardedVideoAvailabilityChanged;
    }

    void OnRewardedVideoComplete(IronSourcePlacement ssp)
    {
        Debug.Log("unity-script: I got RewardedVideoAdRewardedEvent, amount = " + ssp.getRewardAmount() + " name = " + ssp.getRewardName());
        isRewardedVideoWatched = true;
    }

    void OnRewardedVideoClosed()
    {
        // Runs the decision as a coroutine so the reward callback has time to set the flag before
        // it is read.
        StartCoroutine(DelayedOnVideoClosedEvent());
    }

    IEnumerator DelayedOnVideoClosedEvent()
    {
        yield return new WaitForEndOfFrame();
        // Waits for the end of the frame plus one second, so a reward callback arriving within
        // that window still counts as a completed view.
        yield return new WaitForSeconds(1f);
        if (isRewardedVideoWatched)
        {
            Debug.Log("----------Rewarded Video Complete----------");
            onRewardedVideoComplete.OnEvent();
            // Reset only on the complete path, ready for the next video.
            isRewardedVideoWatched = false;
        }
        else
        {
            Debug.Log("----------Rewarded Closed----------");
            onRewardedVideoClosed.OnEvent();
        }
        yield return null;
    }

    void OnRewardedVideoEnded()
    {
        onRewardedVideoEnded.OnEvent();
    }

    void OnRewardedVideoAvailabilityChanged(bool canShowAd)
    {
        // Only a change to available is forwarded; losing availability raises nothing.
        if (canShowAd)
        {
            onRewardedVideoLoaded.OnEvent();
        }
    }

    #endregion Rewarded Video

    #region Interstitial

    public void LoadInterstitial()
    {
        IronSource.Agent.loadInterstitial();
    }

    public void ShowInterstitial()
    {
        if (IronSource.Agent.isInterstitialReady())
            IronSource.Agent.showInterstitial();
    }

    public bool IsInterstitialAvailable()
    {
        return IronSource.Agent.isInterstitialReady();
    }

    void HandleInterstitialCallbacks()
    {
        IronSourceEvents.onInterstitialAdClosedEvent += OnInterstitialClosed;
        IronSourceEvents.onInterstitialAdReadyEvent += OnInterstitialLoaded;
    }

    void OnInterstitialClosed()
    {
        onInterstitialClosed.OnEvent();

        // Requests the next interstitial right after one closes, so a later ShowInterstitial can
        // find one ready.
        LoadInterstitial();
    }

    void OnInterstitialLoaded()
    {
        onInterstitialLoaded.OnEvent();
    }

    #endregion Interstitial

    #region Banner

    public void LoadBanner()
    {
        // Banner size and position are fixed here; ShowBanner and HideBanner only toggle the
        // loaded banner.
        IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.BOTTOM);
    }

    public void ShowBanner()
    {
        IronSource.Agent.displayBanner();
    }

    public void HideBanner()
    {
        IronSource.Agent.hideBanner();
    }

    void HandleBannerCallbacks()
    {
        IronSourceEvents.onBannerAdLoadedEvent += OnBannerLoaded;
    }

    void OnBannerLoaded()
    {
        onBannerLoaded.OnEvent();
    }

    #endregion Banner
}
