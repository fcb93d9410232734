/*
 * Runs the shared gameplay procedures: round start sounds, the finish and debrief flow, death and
 * lose handling, score, camera shakes and the slow-motion time warp. Other components reach it
 * through the static instance and call these methods as events happen. A death goes through
 * CommonPlayerKillingProcedures. It stops fps sampling, saves coins, marks the hero dead, restores
 * normal time and deactivates the character. A finish instead makes the hero passive, warps time
 * and then switches to the debrief scene. The warp state lives in slowmo_enumerator and in the
 * game speed kept by GameplayData, and the two time-scale setters change time, character and audio
 * together.
 */
using System.Collections;
using GameplayEvents;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using CoinCollect;

using CylaLin;
using CylaLin.GameEvents;

using CylaLin.MessagesCanvas;

public class Procedures : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake without a check, so the last Procedures to wake replaces any earlier one.
    /// </summary>
    public static Procedures instance;

    /// <summary>
    /// Holds the single running warp coroutine. Every warp start, normalize and unwarp stops it
    /// before acting, so two warps never overlap and a stopped warp never resets the time scale
    /// later.
    /// </summary>
    private IEnumerator slowmo_enumerator;

    public BoolParameter editorAlwaysSlomoAvailable;

    public GameEvent onLevelComplete;


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
            Pause();
    }

    void Pause()
    {
        // Toggles between frozen and normal speed; resuming sets 1.0 even if a warp had set 0.2.
        if (Time.timeScale == 0.0f)
            Time.timeScale = 1.0f;
        else
            Time.timeScale = 0.0f;
    }

    void Awake()
    {
        instance = this;
    }

    public void CreateDramaticDeathInputListener()
    {
        // Each call creates another listener object; nothing here removes earlier ones.
        GameObject newGO = new GameObject("Dramatic Death input listener");
        newGO.AddComponent<DramaticDeathInputListener>();
    }
    
    public void RoundStart()
    {
        PlayRoundStartSounds();
        ResetTimeScale();
    }

    /// <summary>
    /// Playing sounds related to the start of the round
    /// </summary>
    private void PlayRoundStartSounds()
    {
        if (MonoInitializator.instance != null)
        {
            // Only the Next state plays the whoosh and ambient. First and NextAsNew start
            // silently, and nothing plays without a MonoInitializator.
            switch (MonoInitializator.instance.statement)
            {
                case MonoEnumState.First:
                case MonoEnumState.NextAsNew:
                    break;
                case MonoEnumState.Next:
                    AudioController.instance.PlayTransitionWhoosh ();
                    AudioController.instance.PlayGameplayAmbient ();
                    break;
            }
        }
    }

    /// <summary>
    /// Resets the game speed in GameData at the beginning of the new game
    /// </summary>
    void ResetTimeScale()
    {
        GameplayData.instance.ResetGameSpeed();
    }
    
    public void OnPlayerFinished()
    {
        // With a LevelSummaryMessage present the full finish runs; otherwise a short path
        // celebrates and reloads the same scene after one second.
        if (LevelSummaryMessage.instance)
        {
            onLevelComplete.OnEvent ();

            DestroyGameplayMenuButton();
            QualityController.instance.StopGathering();
            AudioController.instance.PlayFinishing();
            HeroPassive();
            // The warp waits 0.2 scaled seconds, then runs 0.3 scaled seconds at scale 0.2, which
            // is 1.5 real seconds. The debrief's 0.5 second wait overlaps it, and both end about
            // 1.7 real seconds after this call.
            WarpTimeImmediate(0.3f);
            FireConfetty();
            Debrief_Passable_Fullscreen_Show();
        }
        else
            StartCoroutine (DebugOnPlayerFinished ());
    }

    IEnumerator DebugOnPlayerFinished()
    {
        // Unlike the full path, this one checks AudioController for null and skips the warp, the
        // quality stop and the debrief.
        DestroyGameplayMenuButton();
        if (AudioController.instance)
            AudioController.instance.PlayFinishing();
        HeroPassive();
        FireConfetty();

        yield return new WaitForSeconds(1);

        SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
        yield return null;
    }
    
    void DestroyGameplayMenuButton()
    {
        if (GameplayMenuButton.instance != null)
            Destroy (GameplayMenuButton.instance.gameObject);
    }

    public void Debrief_Passable_Fullscreen_Show()
    {
        if (Music.Instance)
            Music.Instance.StopGameplayMusicImmediate ();
        
        StartCoroutine (Coroutine_DebriefPassableFullscreen());
    }
    IEnumerator Coroutine_DebriefPassableFullscreen ()
    {
        // WaitForSeconds counts scaled time, so this wait stretches while a warp is active.
        yield return new WaitForSeconds(0.5f);
        SaveCoins();
        CreatePassableDebriefMessage();
        NormalizeTimeScale();

        TransitionController.Instance.SwitchScene (Scenes.PassableDebriefFullscreen);
        yield return null;
    }

    /// <summary>
    /// Create parent level finish menu at the end of the round
    /// </summary>
    public void CreatePassableDebriefMessage()
    {
        // Flags the level as finished before the debrief object is created and configured.
        PassableParametersObject.instance.isFinished = true;
        GameObject debriefGO = new GameObject();
        debriefGO.name = "DebriefingMessageObject";

        PassableDebriefingMessage pdm = debriefGO.AddComponent<PassableDebriefingMessage>();
        ConfigurePassableDebriefMessage (pdm);
    }
    private void ConfigurePassableDebriefMessage(PassableDebriefingMessage message)
    {
        int amountOfCoins = PassableParametersObject.instance.amountOfCoins;
        int coinsLeft = PassableParametersObject.instance.CoinsLeft;

        // Maps coins left to a grade: 0 is Best, more than 0 but below the total is Regular, and
        // equal to the total is Bad. For example, 10 coins with 3 left gives Regular. A total of 0
        // with 0 left is Best, and values outside 0..total leave coinsResult unchanged.
        if (coinsLeft == 0)
            message.coinsResult = PassableLevelResult.Best;
        else
            if (coinsLeft > 0 && coinsLeft < amountOfCoins)
                message.coinsResult = PassableLevelResult.Regular;
            else
                if (coinsLeft == amountOfCoins)
                    message.coinsResult = PassableLevelResult.Bad;
    }
    
    public void OnPlayerFallIntoPit()
    {
        CommonPlayerKillingProcedures();
    }

    public void PlayerLoseCommon()
    {
        // Marking the state Next makes the next round's PlayRoundStartSounds play the whoosh and
        // ambient.
        if (MonoInitializator.instance != null)
            MonoInitializator.instance.statement = MonoEnumState.Next;

        CommonPlayerKillingProcedures();
        EmitCharacterDeathParticles();
    }

    private void EmitCharacterDeathParticles()
    {
        Particles.instance.EmitDustParticles (AbstractPlayableCharacter.instance.Position);
    }
    
    private void CommonPlayerKillingProcedures()
    {
        // Sampling stops first so the death frames stay out of the fps average. Setting
        // isHeroAlive to false then blocks CharacterJump and CharacterSlowdownRotation.
        QualityController.instance.StopGathering ();
        SaveCoins ();
        GameplayData.instance.isHeroAlive = false;
        
        // Brings time back to normal speed if the death happens during slow motion, and stops a
        // warp still in its pre-delay.
        UnwarpTimeImmediate ();
        DeactivateCharacter ();
        DestroyGameplayMenuButton();
    }
    
    public void Player_Lose_Endless()
    {
        if (Modules.instance)
            Modules.instance.InstantiateArcadeLoseScenario ();
    }

    public void Player_Lose_Passable()
    {
        AdventureLoseScenario ();
    }
    void AdventureLoseScenario()
    {
        // Without a Modules instance the scene simply reloads.
        if (Modules.instance == null)
        {
            SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
            return;
        }

        Modules.instance.InstantiateAdventureLoseScenario ();
    }

    public void StopAmbientClip ()
    {
        AudioController.instance.StopGameplayAmbient ();
    }

    public void SaveCoins()
    {
        if (CoinsStorage.instance != null)
            CoinsStorage.instance.Save();
    }


    public void TweakQualityLevel()
    {
        QualityController.instance.ProcessQuality ();
    }
    
    public void ActivateCharacter()
    {
        AbstractPlayableCharacter.instance.IsCharacterActive = true;
    }

    public void DeactivateCharacter()
    {
        AbstractPlayableCharacter.instance.IsCharacterActive = false;
    }

    public void CharacterJump()
    {
        // Input after a death or finish is ignored, because both set isHeroAlive to false.
        if (GameplayData.instance.isHeroAlive)
            AbstractPlayableCharacter.instance.Jump ();
    }

    public void CharacterSlowdownRotation()
    {
        if (GameplayData.instance.isHeroAlive)
            AbstractPlayableCharacter.instance.SlowdownRotation ();
    }
    
    public void Restart_Level()
    {
        // Time.timeScale is global, so it is normalized first; otherwise a warp or a pause would
        // carry into the reloaded scene.
        NormalizeTimeScale();
        RestartSameLevel();
    }
    void RestartSameLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);    
    }

    public void AddScore(int value)
    {
        // Reads, adds and writes back; a negative value lowers the score.
        int scoreToSet = GameplayData.instance.GetScore();
        scoreToSet += value;
        GameplayData.instance.SetScore(scoreToSet);
    }

    public void RedrawScore()
    {
        ScoresUI.instance.SetScoreLabel(GameplayData.instance.GetScore().ToString());
        ScoresUI.instance.Shake();
    }

    public void ShakeCameraHard()
    {
        CameraControl.instance.ShakeCameraStrong();
    }

    public void ShakeCameraWeak()
    {
        CameraControl.instance.ShakeCameraWeak();
    }


    public void NormalizeTimeScale()
    {
        if (slowmo_enumerator != null)
            StopCoroutine(slowmo_enumerator);

        SetDefaultTimeScale();
    }

    public void WarpTime(float _duration)
    {
        // Respects the 20 second cooldown; a call made during it does nothing.
        if (IsTimeWarpAvailable())
        {
            Handles.instance.OnBulletTimeStart();
            GameplayData.instance.SetSlomoLastUseTime();
            
            if (slowmo_enumerator != null)
                StopCoroutine(slowmo_enumerator);

            slowmo_enumerator = WarpTime_Coroutine(_duration);
            StartCoroutine(slowmo_enumerator);
        }
    }

    public void WarpTameAnyWay (float _duration)
    {
        // Skips the cooldown, starts with no pre-delay and records no use, so it never delays a
        // later WarpTime.
        Handles.instance.OnBulletTimeStart();

        if (slowmo_enumerator != null)
            StopCoroutine (slowmo_enumerator);

        slowmo_enumerator = WarpTime_Coroutine (_duration, 0);
        StartCoroutine (slowmo_enumerator);
    }
    
    public void WarpTimeImmediate(float _duration)
    {
        // Skips the cooldown check but still records the use, which restarts the 20 second
        // cooldown for WarpTime.
        Handles.instance.OnBulletTimeStart();
        GameplayData.instance.SetSlomoLastUseTime();

        if (slowmo_enumerator != null)
            StopCoroutine (slowmo_enumerator);

        slowmo_enumerator = WarpTime_Coroutine (_duration);
        StartCoroutine (slowmo_enumerator);
    }

    /// <summary>
    /// Is time warp available again since its last use
    /// </summary>
    public bool IsTimeWarpAvailable ()
    {
        // TimeSpan(0, 0, 20) is 20 seconds; exactly 20 counts as available.
        if (GameplayData.instance.GetSlomoTimeSpan() >= new System.TimeSpan(0, 0, 20))
            return true;
        else
            return false;
    }

    /// <summary>
    /// Set normal warp timescale for all the gameplay
    /// </summary>
    IEnumerator WarpTime_Coroutine (float time, float preDelay = 0.2f)
    {
        // Both waits count scaled time. preDelay passes at the current scale, and time passes at
        // 0.2, so 1 second of time lasts 5 real seconds. OnBulletTimeEnd fires only if the
        // coroutine is not stopped first.
        yield return new WaitForSeconds (preDelay);
        SetWarpedTimeScale();
        yield return new WaitForSeconds (time);
        SetDefaultTimeScale();
        Handles.instance.OnBulletTimeEnd();

        yield return null;
    }

    void SetWarpedTimeScale()
    {
        float timeScale = 0.2f;
        AbstractPlayableCharacter.instance.TimeScale = timeScale;
        GameplayData.instance.SetGameSpeed(timeScale);
        Time.timeScale = timeScale;
        // Scaling the fixed step keeps physics stepping every 0.02 real seconds: 0.2 × 0.02 =
        // 0.004 game seconds per step.
        Time.fixedDeltaTime = timeScale * 0.02f;
        AudioController.instance.SetGameplayAmbientPitch(-0.1f);
        AudioController.instance.SetGameplayAmbientVolume(0.4f);
        AudioController.instance.SetCharacterPitch(0.3f);
        AudioController.instance.SetCoinCollectingPitch(0.7f);
        AudioController.instance.SetGameplaySawSourcePitch(0.7f);
    }
    void SetDefaultTimeScale()
    {
        float timeScale = 1.0f;
        AbstractPlayableCharacter.instance.TimeScale = timeScale;
        GameplayData.instance.SetGameSpeed(timeScale);
        Time.timeScale = timeScale;
        Time.fixedDeltaTime = 0.02f;
        AudioController.instance.SetGameplayAmbientPitch(1.0f);
        AudioController.instance.SetGameplayAmbientVolume(1.0f);
        AudioController.instance.SetCharacterPitch(1.0f);
        AudioController.instance.SetCoinCollectingPitch(1.0f);
        AudioController.instance.SetGameplaySawSourcePitch(1.0f);
    }
    
    public void UnwarpWarpedTime()
    {
        // Acts only once the scale has dropped, so a warp still in its pre-delay keeps running;
        // UnwarpTimeImmediate stops it regardless.
        if (GameplayData.instance.GetGameSpeed() < 1.0f)
        {
            if (slowmo_enumerator != null)
                StopCoroutine(slowmo_enumerator);

            SetDefaultTimeScale ();   
        }
    }

    public void UnwarpTimeImmediate ()
    {
        if (slowmo_enumerator != null)
            StopCoroutine (slowmo_enumerator);
        
        SetDefaultTimeScale();
    }
    
    public void Level_Start_Endless()
    {
        GameplayData.instance.ResetValues ();
    }
    
    public void Level_Start_Passable()
    {
        // Marks the hero alive again after a finish or death, and removes a debrief message left
        // over from the previous finish.
        GameplayData.instance.isHeroAlive = true;
        DestroyPassableDebriefingMessage();
    }

    void DestroyPassableDebriefingMessage()
    {
        if (PassableDebriefingMessage.instance != null)
        {
            Destroy (PassableDebriefingMessage.instance.gameObject);
            Debug.Log("Destroying Passable Debriefing Message object");
        }
    }
    
    public void HeroPassive()
    {
        // Blocks jump and rotation input and makes the character immortal while the finish plays.
        GameplayData.instance.isHeroAlive = false;

        if (AbstractPlayableCharacter.instance != null)
            AbstractPlayableCharacter.instance.MakeImmortal();
    }

    public void FireConfetty()
    {
        FinishTrigger.instance.Confetti();
    }
}
