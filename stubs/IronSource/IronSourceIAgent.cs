// Stand-in for the ironSource Unity plugin: the agent interface behind IronSource.Agent,
// with the calls the game makes.
public interface IronSourceIAgent
{
    void onApplicationPause(bool isPaused);

    bool isRewardedVideoAvailable();
    void showRewardedVideo();

    void loadInterstitial();
    bool isInterstitialReady();
    void showInterstitial();

    void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position);
    void displayBanner();
    void hideBanner();
}
