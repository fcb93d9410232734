// Stand-in for the ironSource Unity plugin: the ad callbacks the game subscribes to.
// The stand-in agent and the test controls on IronSource raise them.
using System;

public static class IronSourceEvents
{
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static IronSourceRewardedEvent onRewardedVideoAdRewardedEvent;
    public static Action onRewardedVideoAdEndedEvent;
    public static Action onRewardedVideoAdClosedEvent;

    public static Action onInterstitialAdReadyEvent;
    public static Action onInterstitialAdClosedEvent;

    public static Action onBannerAdLoadedEvent;
}
