// Stand-in for the ironSource Unity plugin: IronSource.Agent, plus the controls the host's commands
// and tests use in place of the ad network (which ads are available, how a rewarded video ends).
using UnityEngine;

public static class IronSource
{
    static IronSourceStandInAgent agent = new IronSourceStandInAgent();

    public static IronSourceIAgent Agent
    {
        get { return agent; }
    }

    #region Test controls

    /// <summary>
    /// Raises onRewardedVideoAvailabilityChangedEvent with the new value on every call.
    /// </summary>
    public static void SetRewardedVideoAvailable(bool available)
    {
        Debug.Log("IronSource (ad network): rewarded video available = " + available);
        agent.rewardedVideoAvailable = available;
        if (IronSourceEvents.onRewardedVideoAvailabilityChangedEvent != null)
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent(available);
    }

    /// <summary>
    /// Raises onInterstitialAdReadyEvent when ready is true. An interstitial stays ready after
    /// it is shown, until this is called with false.
    /// </summary>
    public static void SetInterstitialReady(bool ready)
    {
        Debug.Log("IronSource (ad network): interstitial ready = " + ready);
        agent.interstitialReady = ready;
        if (ready && IronSourceEvents.onInterstitialAdReadyEvent != null)
            IronSourceEvents.onInterstitialAdReadyEvent();
    }

    /// <summary>
    /// Whether the next loadBanner loads one (and raises onBannerAdLoadedEvent).
    /// </summary>
    public static void SetBannerReady(bool ready)
    {
        Debug.Log("IronSource (ad network): banner ready = " + ready);
        agent.bannerReady = ready;
    }

    /// <summary>
    /// Ends the rewarded video being shown, if any: raises onRewardedVideoAdRewardedEvent (when
    /// rewarded) with an IronSourcePlacement("DefaultRewardedVideo", "Reward", 1), then
    /// onRewardedVideoAdClosedEvent. Availability does not change.
    /// </summary>
    public static void FinishRewardedVideo(bool rewarded)
    {
        if (!agent.rewardedVideoShowing) return;
        agent.rewardedVideoShowing = false;
        Debug.Log("IronSource (ad network): rewarded video finished, rewarded = " + rewarded);
        if (rewarded && IronSourceEvents.onRewardedVideoAdRewardedEvent != null)
            IronSourceEvents.onRewardedVideoAdRewardedEvent.Raise("DefaultRewardedVideo", "Reward", 1);
        if (IronSourceEvents.onRewardedVideoAdClosedEvent != null)
            IronSourceEvents.onRewardedVideoAdClosedEvent();
    }

    /// <summary>
    /// Back to no ads and no subscribers, for a fresh world.
    /// </summary>
    public static void Reset()
    {
        agent = new IronSourceStandInAgent();
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent = null;
        IronSourceEvents.onRewardedVideoAdRewardedEvent = null;
        IronSourceEvents.onRewardedVideoAdEndedEvent = null;
        IronSourceEvents.onRewardedVideoAdClosedEvent = null;
        IronSourceEvents.onInterstitialAdReadyEvent = null;
        IronSourceEvents.onInterstitialAdClosedEvent = null;
        IronSourceEvents.onBannerAdLoadedEvent = null;
    }

    #endregion
}
