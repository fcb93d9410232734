// Stand-in for the ironSource Unity plugin: the agent behind IronSource.Agent. There is no ad
// network, so nothing is available until the host or a test says so through the controls on
// IronSource.
// Every call is logged.
using UnityEngine;

internal class IronSourceStandInAgent : IronSourceIAgent
{
    internal bool rewardedVideoAvailable;
    internal bool rewardedVideoShowing;
    internal bool interstitialReady;
    internal bool bannerReady;
    internal bool bannerLoaded;

    public void onApplicationPause(bool isPaused)
    {
        Debug.Log("IronSource: onApplicationPause(" + isPaused + ")");
    }

    public bool isRewardedVideoAvailable()
    {
        return rewardedVideoAvailable;
    }

    public void showRewardedVideo()
    {
        // The video's end is the host's or the test's call (IronSource.FinishRewardedVideo).
        rewardedVideoShowing = rewardedVideoAvailable;
        Debug.Log("IronSource: showRewardedVideo" + (rewardedVideoAvailable ? "" : " (no video available)"));
    }

    public void loadInterstitial()
    {
        Debug.Log("IronSource: loadInterstitial");
    }

    public bool isInterstitialReady()
    {
        return interstitialReady;
    }

    public void showInterstitial()
    {
        if (!interstitialReady)
        {
            Debug.Log("IronSource: showInterstitial (no interstitial ready)");
            return;
        }
        Debug.Log("IronSource: showInterstitial");
        if (IronSourceEvents.onInterstitialAdClosedEvent != null)
            IronSourceEvents.onInterstitialAdClosedEvent();
    }

    public void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position)
    {
        Debug.Log("IronSource: loadBanner(" + size + ", " + position + ")" + (bannerReady ? "" : " (no banner)"));
        bannerLoaded = bannerReady;
        if (bannerLoaded && IronSourceEvents.onBannerAdLoadedEvent != null)
            IronSourceEvents.onBannerAdLoadedEvent();
    }

    public void displayBanner()
    {
        Debug.Log("IronSource: displayBanner" + (bannerLoaded ? "" : " (no banner loaded)"));
    }

    public void hideBanner()
    {
        Debug.Log("IronSource: hideBanner");
    }
}
