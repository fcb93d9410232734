/*
 * Tracks per-level attempt counts, a cycling level-start counter and an interstitial Stopwatch,
 * and uses them to decide when to offer a level skip, a revive or a rewarded video for coins. Game
 * flow calls OnLevelStart, OnLevelComplete, OnPlayerLose and the offer and ad-closed callbacks to
 * move the counters, and the IsItTime queries read them. At each level start the defaults can be
 * overridden from GameAnalytics remote values, and this happens only once. Start must run before
 * any level starts, because it creates the timer.
 */
using UnityEngine;
using GameAnalyticsSDK;
using CylaLin;

public class MonetizationMetrics : MonoBehaviour {

    public static MonetizationMetrics instance;

    private int _crossPromoThumbInterval = 5;       

    public FloatParameter levelProgress;
    public BoolParameter instantInterstitialTimerInEditor;

    private int skipLevelAttempts = 15;
    private int skipLevelInterval = 5;
    private int _reviveOfferInterval = 5;
    private int _rewardedVideoForCoinsInterval = 3;

    private bool isRemoteConfigured;

    Stopwatch interstitial_timer;
    private int _crossPromoThumbTimer;
    private int _currentLevelAttempts;
    private int _attemptsFromLastOffer;
    private int _rewardedVideoForCoinsTimer;

    private bool _wasInterstitialShown;
    private bool _wasCrossPromoShown;
    
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }                
    }

    public bool IsItTimeForSkipOffer()
    {
        // Both starts and completions add to this count, so with the default of 15 the offer is
        // due once 15 of them have happened on the current level.
        if(_currentLevelAttempts >= skipLevelAttempts)
        {
            return true;
        }
        return false;
    }

    public bool IsItTimeForRevive()
    {
        // Counts level starts since the last revive offer, skip offer or level change; with the
        // default of 5 a revive is due from the fifth start on.
        if (_attemptsFromLastOffer >= _reviveOfferInterval)
        {
            return true;
        }
        return false;
    }

    public bool IsItTimeForRewardedVideo()
    {
        if(_wasInterstitialShown)
        {
            return false;
        }

        // The test is equality, not >=. With an interval of 3 the counter cycles 1, 2, 3, 0 over
        // level starts, so this is true on the 3rd, 7th and 11th start, and only if no
        // interstitial has closed since that start.
        if (_rewardedVideoForCoinsTimer == _rewardedVideoForCoinsInterval)
        {
            return true;
        }
        return false;
    }

    public bool IsItTimeForCrossPromo()
    {
        return false;
    }

    public float GetLevelProgress()
    {
        float progress = levelProgress.value;
        // Values above 1 are capped at 1; lower values are returned unchanged.
        if(progress > 1f)
        {
            progress = 1f;
        }

        return progress;
    }

    public bool IsInterstitialIntervalReached()
    {
        return interstitial_timer.IsReached();
    }

    void Start()
    {
        Debug.Log("Monetization metrics");

        AssignInterstitialTimer();
    }

    public void OnChangeLevel()
    {
        _currentLevelAttempts = 0;
        _attemptsFromLastOffer = 0;
    }

    public void OnLevelStart()
    {
        // Tried on every start until it reads the values once; after that isRemoteConfigured stops
        // any further reads.
        ConfugureRemoteConfig();

        _currentLevelAttempts++;
        _attemptsFromLastOffer++;

        // Started here and paused on completion or loss, so the timer runs only while a level is
        // being played.
        interstitial_timer.Start();
        _wasInterstitialShown = false;

        // With an interval of 3 the counter goes 0→1, 1→2, 2→3, then 3→4, which resets it to 0, so
        // it never stays above the interval.
        _rewardedVideoForCoinsTimer++;
        if(_rewardedVideoForCoinsTimer > _rewardedVideoForCoinsInterval)
        {
            _rewardedVideoForCoinsTimer = 0;
        }
    }

    public void OnLevelComplete()
    {
        _currentLevelAttempts++;
        interstitial_timer.Pause();
    }

    public void OnPlayerLose()
    {
        // A counter of 0 means the first loss or the first loss after OnCrossPromoShown, and only
        // then is a new promo square fetched.
        if(_crossPromoThumbTimer == 0)
        {
            Debug.Log("CROSS-PROMO: FETCH");
            UITelbetorSquareManager.instance.FetchSquare();
        }

        _crossPromoThumbTimer++;
        Debug.Log("CROSS-PROMO: " + _crossPromoThumbTimer.ToString());

        interstitial_timer.Pause();
        SDKManager.Instance.Native(AdFormat.Interstitial);
    }

    public void OnSkipLevelOffer()
    {
        // Subtracting instead of zeroing brings the next skip offer sooner. With the defaults, 15
        // - 5 = 10, so the offer is due again after 5 more attempts.
        _currentLevelAttempts -= skipLevelInterval;
        _attemptsFromLastOffer = 0;
    }    

    public void OnReviveOffer()
    {
        _attemptsFromLastOffer = 0;
    }

    public void OnRewardedVideoClosed()
    {
        interstitial_timer.Reset();
    }

    public void OnInterstitialClosed()
    {
        // Closing either kind of ad restarts the timer, but only a closed interstitial also holds
        // back the rewarded-video offer until the next level start.
        interstitial_timer.Reset();
        _wasInterstitialShown = true;
    }

    public void OnCrossPromoShown()
    {
        _crossPromoThumbTimer = 0;
        _wasCrossPromoShown = true;
    }

    #region Interstitial_Timer

    void AssignInterstitialTimer()
    {
        // A 30-second default, used until the remote value intAd_timer replaces it.
        interstitial_timer = new Stopwatch(new System.TimeSpan(0, 0, 30));
        interstitial_timer.Reset();
    }
    #endregion     

    void ConfugureRemoteConfig()
    {
        if (!isRemoteConfigured && GameAnalytics.IsCommandCenterReady())
        {
            Debug.Log("Getting values manually");
            OnRemoteConfigReady();
        }
    }

    void OnRemoteConfigReady()
    {
        Debug.Log("*OnRemoteConfigReady*");

        string str_tick = GameAnalyticsSDK.GameAnalytics.GetCommandCenterValueAsString("intAd_timer");
        string str_skipAttempts = GameAnalyticsSDK.GameAnalytics.GetCommandCenterValueAsString("skipAttmpts");
        string str_skipInterval = GameAnalyticsSDK.GameAnalytics.GetCommandCenterValueAsString("skipInterval");
        string str_crossPromoFreq = GameAnalyticsSDK.GameAnalytics.GetCommandCenterValueAsString("crossPromInt");        
        string str_reviveInterval = GameAnalytics.GetCommandCenterValueAsString("reviveInt");

        int tick = 0;
        int skip = 0;
        int skip_interval = 0;
        int int_crossPromo = 0;
        int revive_interval = 0;

        // Each key is applied on its own; a missing or non-integer value leaves that setting as it
        // was.
        if (int.TryParse(str_tick, out tick))
        {
            ConfigureTimer(tick);
        }
        if (int.TryParse(str_skipAttempts, out skip))
        {
            ConfigureSkipAttempts(skip);
        }
        if (int.TryParse(str_skipInterval, out skip_interval))
        {
            ConfigureSkipInterval(skip_interval);
        }
        if (int.TryParse(str_crossPromoFreq, out int_crossPromo))
        {
            ConfigureCrossPromoThumbInterval(int_crossPromo);
        }
        if (int.TryParse(str_reviveInterval, out revive_interval))
        {
            ConfigureReviveOfferInterval(revive_interval);
        }

        // Set even if every parse failed, so the remote values are read at most once while this
        // object lives.
        isRemoteConfigured = true;
    }

    void ConfigureTimer(int value)
    {
        Debug.Log("Configure Timer: " + value.ToString());
        // Replacing the Stopwatch throws away any time the old one had counted.
        interstitial_timer = new Stopwatch(new System.TimeSpan(0, 0, value));
        interstitial_timer.Reset();
    }

    void ConfigureSkipAttempts(int value)
    {
        Debug.Log("Configure Skip Attempts: " + value.ToString());
        skipLevelAttempts = value;
    }

    void ConfigureSkipInterval(int value)
    {
        Debug.Log("Configure Skip Interval: " + value.ToString());
        skipLevelInterval = value;
    }

    void ConfigureCrossPromoThumbInterval(int value)
    {
        Debug.Log("Configure Cross Promo Thumb Interval: " + value.ToString());
        _crossPromoThumbInterval = value;
    }

    void ConfigureReviveOfferInterval(int value)
    {
        Debug.Log("Configure Revive Offer Interval: " + value.ToString());
        _reviveOfferInterval = value;
    }
}
