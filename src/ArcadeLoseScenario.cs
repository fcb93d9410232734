/*
 * Runs the arcade end-of-round sequence as soon as the object awakes. It records the collision
 * count, checks and stores the score, raises the experience and lose events, and then steps
 * through a chain of screens. With a new high score the chain runs the high-score debrief, then
 * rate-app if eligible, then the collecting-challenge popup if it is complete, then the navigation
 * menu. Otherwise the regular score summary leads into the collecting-challenge step. Screens
 * resume the chain through EventManager events or an OnDestroyed callback, and the delays run as
 * coroutines on this component.
 */
using GameplayEvents;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CylaLin.GameEvents;

public class ArcadeLoseScenario : MonoBehaviour, IEventListener
{
    bool _isHighscoreAchieved;

    public IntParameter scoresToExperience;
    public IntParameter playerExperience;
    public GameEvent eventOnExperienceGet;
    public GameEvent onArcadeLose;
    public IntParameter lastRoundScore;
    public List<ScoreAchievement> achievements;

    void Awake()
    {
        // Listeners are added before any screen opens, so the events those screens send reach
        // OnEvent. With no EventManager, the steps that wait on those events are not resumed by
        // this class.
        RegisterInEventManager();
        this.SendCollisionCountToGameData();
        this.PauseAdsTimers();
        // ProcessScores has to run before Scenario, because it sets _isHighscoreAchieved, which
        // ShowScoresMenu reads.
        this.ProcessScores();
        this.Scenario();
        this.CallArcadeLoseEvent();
    }

    void RegisterInEventManager()
    {
        if (EventManager.Instance != null)
        {
            EventManager.Instance.AddListener(EVENT_TYPE.OnInterstitialClosed, this);
            EventManager.Instance.AddListener(EVENT_TYPE.OnHighscoreDebriefShown, this);
            EventManager.Instance.AddListener(EVENT_TYPE.OnRateAppClosed, this);
        }
    }

    void SendCollisionCountToGameData()
    {
        GameplayData.instance.SetCollisionCount(AbstractPlayableCharacter.instance.GetCollisionCount());
    }

    void PauseAdsTimers()
    {
    }

    void ProcessScores()
    {
        // A flagged round records 0 as the last score, and nothing is saved or posted.
        var hacked = this.IsHacked();

        if (!hacked)
        {
            var score = GameplayData.instance.GetScore();

            lastRoundScore.value = score;

            // Only a strictly greater score counts as a new record. An equal score goes to the
            // else branch and posts the unchanged high score.
            if (score > GameplayData.instance.GetHighScore())
            {
                _isHighscoreAchieved = true;
                // The new value goes into GameplayData first, because SaveHighscore and
                // PostHighscore both read it back from there.
                GameplayData.instance.SetHighScore(score);
                this.SaveHighscore();
                PostHighscore();
                this.ScoreAchievements(score);
            }
            else
            {
                PostHighscore();
            }
        }
        else
        {
            lastRoundScore.value = 0;
        }
    }

    bool IsHacked()
    {
        // The round is flagged when the absolute number of negative taps is below the score. For
        // example, 3 taps with a score of 5 is flagged, while 5 taps with a score of 5 is not.
        if (Mathf.Abs(GameplayData.instance.GetNegativeAmountOfTaps()) < GameplayData.instance.GetScore())
        {
            Debug.Log("HACKED");
            return true;
        }

        return false;
    }

    void SaveHighscore()
    {
        // Without a LevelSummaryMessage the new high score is kept only in GameplayData and is not
        // written to the level file. Before the level has a file, the level being played gets one,
        // unlocked as the levels store unlocks it.
        if (LevelSummaryMessage.instance != null)
        {
            var filename = LevelSummaryMessage.instance.summary.filename;
            var loadedData = EndlessLevelSerializableData.Load(filename) ?? new EndlessLevelSerializableData { isUnlocked = true };
            loadedData.highscore = GameplayData.instance.GetHighScore().ToString();

            EndlessLevelSerializableData.Save(loadedData, filename);
        }
    }

    void PostHighscore()
    {
        if (ServicesManager.instance != null)
        {
            ServicesManager.instance.PostHighscore(GameplayData.instance.GetHighScore());
        }
    }

    void ScoreAchievements(int _score)
    {
        if (GameService.instance == null)
        {
            return;
        }
        else
        {
            // Each listed achievement whose threshold is at or below the score is unlocked. For
            // example, thresholds 100, 500 and 1000 with a score of 600 unlock the first two. This
            // is reached only with a new high score.
            foreach (var item in achievements)
            {
                if (_score >= item.score)
                {
                    item.achievement.UnlockAndSave();
                }
            }
        }
    }

    void Scenario()
    {
        this.ProcessExperience();
        this.ShowScoresMenu(); // 1
    }

    void CallArcadeLoseEvent()
    {
        onArcadeLose.OnEvent();
    }

    // 1
    void ShowScoresMenu()
    {
        if (this.IsNewHighscoreAchieved())
        {
            // The debrief appears after 1.5 s, and the chain continues when
            // OnHighscoreDebriefShown arrives.
            this.InvokeDelayedMethod(this.ShowHighscore, 1.5f);
        }
        else
        {
            this.Ads();
        }
    }

    bool IsNewHighscoreAchieved()
    {
        return _isHighscoreAchieved;
    }

    void ProcessExperience()
    {
        if (GameplayData.instance.GetScore() >= scoresToExperience.value)
        {
            eventOnExperienceGet.OnEvent();
        }
    }

    void ShowHighscore()
    {
        // HUD
        GameplayHUDCanvas.instance.HideUI();

        // Highscore window
        Modules.instance.InstantiateDebriefHighscore();
    }

    void OnHighscoreDebriefEnd()
    {
        if (this.IsRateAppConditions())
        {
            this.ShowRateApp();
        }
        else
        {
            this.EverydayCollectingChallenge();
        }
    }

    // 2
    bool IsRateAppConditions()
    {
        var stats = PlayerStatistics.GetData();

        if (stats != null)
        {
            // The player is eligible when launches strictly exceed RateAppShownAt and the app is
            // not yet rated. For example, 5 launches against 5 is not enough, but 6 is. If there
            // are no statistics, the result is false.
            var isEnoughLaunches = stats.GetAmountOfLaunches() > stats.RateAppShownAt;

            if (!stats.IsAppRated && isEnoughLaunches)
            {
                return true;
            }
        }

        return false;
    }

    // 2
    void ShowRateApp()
    {
        // The chain continues only when OnRateAppClosed arrives, not when this call returns.
        this.InvokeDelayedMethod(Modules.instance.InstantiateRateApp, 1f);
    }

    // 2
    void OnRateAppEnd()
    {
        this.EverydayCollectingChallenge();
    }

    // 3
    void EverydayCollectingChallenge()
    {
        var isChallengeComplete = this.IsCollectingChallengeComplete();

        if (isChallengeComplete)
        {
            // The popup's OnDestroyed callback, set in CreateCollectingChallengePopup, resumes the
            // chain at the navigation menu.
            this.InvokeDelayedMethod(this.CreateCollectingChallengePopup, 1f);
        }
        else
        {
            this.NavigationMenu();
        }
    }

    // 3
    bool IsCollectingChallengeComplete()
    {
        if (EverydayCollecting.CollectingChallenge.instance != null)
        {
            if (EverydayCollecting.CollectingChallenge.instance.IsChallengeComplete())
            {
                return true;
            }
        }

        return false;
    }

    // 3
    void CreateCollectingChallengePopup()
    {
        // HUD
        GameplayHUDCanvas.instance.HideUI();

        var popup = Modules.instance.InstantiateCollectingChallengePoppup();
        // The callback is assigned right after creation, so closing the popup leads to
        // NavigationMenu.
        popup.OnDestroyed = this.OnCollectingChallengeEnd;
    }

    // 3
    void OnCollectingChallengeEnd()
    {
        this.NavigationMenu();
    }

    void NavigationMenu()
    {
        Modules.instance.InstantiateArcadeNavMenu();
    }

    void Ads()
    {
        this.ShowRegularScore(1f);
    }

    bool IsAdsIntervalReached()
    {
        Debug.LogException(new System.Exception("not implemented"));
        return false;
    }

    void ShowInterstitialAds()
    {
        Debug.LogException(new System.Exception("not implemented"));
    }

    void OnInterstitialClosed()
    {
        // After an interstitial closes, the summary is shown with no further delay.
        ShowRegularScore(0f);
    }

    public void ShowRegularScore(float _delay)
    {
        StartCoroutine(CoroutineRegularScore(_delay));
    }

    /// <summary>
    /// Hides the HUD and the live score, then shows the summary with the score and high score as
    /// strings. After 0.2 s more it moves on to the collecting-challenge step.
    /// </summary>
    IEnumerator CoroutineRegularScore(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        GameplayHUDCanvas.instance.HideUI();

        ScoresUI.instance.Hide();
        ScoresUI.instance.InstantiateSummary(GameplayData.instance.GetScoreAsString(), GameplayData.instance.GetHighScoreAsString());

        yield return new WaitForSeconds(.2f);

        this.OnRegularScoreEnd();

        yield return null;
    }

    void OnRegularScoreEnd()
    {
        EverydayCollectingChallenge();
    }

    void IEventListener.OnEvent(EVENT_TYPE _eventType, Component _sender, Object Param)
    {
        // Event types other than the three registered ones fall through and are ignored.
        switch (_eventType)
        {
            case EVENT_TYPE.OnHighscoreDebriefShown:
                this.OnHighscoreDebriefEnd();

                break;

            case EVENT_TYPE.OnInterstitialClosed:
                this.OnInterstitialClosed();

                break;

            case EVENT_TYPE.OnRateAppClosed:
                this.OnRateAppEnd();

                break;
        }
    }

    void InvokeDelayedMethod(ScenarioDelegate _delegate, float _delay)
    {
        // These coroutines run on this component, so a delayed call fires only if this GameObject
        // stays active until then.
        this.StartCoroutine(this.InvokeMethodWithDelay(_delegate, _delay));
    }

    IEnumerator InvokeMethodWithDelay(ScenarioDelegate _delegate, float _delay)
    {
        yield return new WaitForSeconds(_delay);

        _delegate();

        yield return null;
    }
}
