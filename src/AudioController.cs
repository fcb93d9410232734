/*
 * Central audio hub that lives across scene loads. Awake keeps a single instance, gives each Sound
 * entry its own child AudioSource, and groups those sources by SoundType. Start then loads the
 * saved music and effects toggles and mutes sources to match. The Configure methods change those
 * toggles at runtime and save them. Sounds from the Sound list are played, stopped and faded by
 * name, while the many dedicated Play methods swap clips on fixed inspector sources. Coroutines
 * fade a named sound out and fade the gameplay ambient loop in and out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class AudioController : MonoBehaviour {
    /// <summary>
    /// Set by the first controller to wake; later copies destroy themselves, so every caller
    /// reaching instance gets the one that built the per-Sound sources.
    /// </summary>
    public static AudioController instance;
    public AudioListener _mainListener;

    /// <summary>
    /// Cached copies of the saved toggles; the Configure methods keep them, the mute flags and the
    /// saved file in step.
    /// </summary>
    private bool _isSfxEnabled;
    private bool _isMusicEnabled;

    /// <summary>
    /// Groups every registered source by SoundType so a whole category can be muted in one pass;
    /// filled by CreateSources and by any outside call to AddSource.
    /// </summary>
    public Dictionary<SoundType, List<AudioSource>> sources = new Dictionary<SoundType, List<AudioSource>>();
    /// <summary>
    /// Inspector-defined sounds; each gets its own AudioSource at startup, and FindSoundByName
    /// searches them by name.
    /// </summary>
    public Sound[] sounds;

    /// <summary>
    /// Highest index PlayStandartDeath uses before wrapping, so the impact arrays need entries 0
    /// through 3 for it, plus entry 4 for PlaySlomoDeath.
    /// </summary>
    private int limitOfFalls = 3;

    [Header("Sources")]
    public AudioSource characterSource;

    public AudioSource characterDeathSource;
    public AudioSource gameplayEvents;
    public AudioSource gameplayAmbientSource;
    public AudioSource coinsCollectingSource;
    public AudioSource gameplayTrampolineSource;
    public AudioSource uiTransitionSource;
    public AudioSource gameplaySawSource;
    public AudioSource uiButtonsSource;
    public AudioSource transitionSource;
    public AudioSource characterStoreSource;
    public AudioSource eggSource;
    public AudioSource UIPopupSource;
    public AudioSource flagProgressTransitionSource;
    public AudioSource cupRewardingSource;
    public AudioSource travelingCoinsSpawnSource;

    [Header("Clips")]
    public AudioClip gamblingPresentNewChicken;

    public AudioClip noAdsPopupClip;
    public AudioClip noAdsOffer1Clip;
    public AudioClip noAdsOffer2Clip;
    public AudioClip hardmodeAdvertMusicClip;
    public AudioClip arcadeModeAdvertMusicClip;
    public AudioClip rewardCoinsPopupClip;
    public AudioClip rewardCoinsIncreaseClip;
    public AudioClip rewardCoinsEndClip;
    public AudioClip charactersStorePurchasingClip;
    public AudioClip purchasingLevelClip;
    public AudioClip notEnoughtCoinsClip;
    public AudioClip debriefingPassableFullPopupClip;
    public AudioClip debriefPassableFullStarRewardClip;
    public AudioClip debPassFullBtnsPopupClip;
    public AudioClip debriefingPassableLitePopupClip;
    public AudioClip tutorialTapClip;
    public AudioClip new_highscore_clip;

    public AudioClip travelingEggsSpawn;
    public AudioClip travelingEggImpact;

    public AudioClip flagProgressTransitionClip;

    public AudioClip travelingCoinsSpawn;

    public AudioClip cupRewardingClip;

    public AudioClip coinsStoreSwipeClip;

    public AudioClip cashPurchasingSuccess;

    public AudioClip arcadeButtonUnlockingClip;

    public AudioClip uiSoftButtonClick;
    public AudioClip uiSwipeClip;
    public AudioClip transitionClip;
    public AudioClip uiButtonsClip;
    public AudioClip uiTransitionWhooshClip;
    public AudioClip gameplayReplayWhooshClip;
    public AudioClip coinCollectingClip;
    public AudioClip finishingClip;
    public AudioClip sawDeath;
    public AudioClip eggCreatingClip;
    public AudioClip eggCrashClip;

    /// <summary>
    /// Clip pools: jumps is cycled in order, twist alternates between its first two entries, and
    /// each impacts array is indexed by the fall counter or by the fixed slow-motion slot.
    /// </summary>
    public AudioClip[] jumps;
    public AudioClip[] twist;
    public AudioClip[] impactsWeak;
    public AudioClip[] impactsNormal;
    public AudioClip[] impactsStrong;
    public AudioClip[] impactsHardest;

    private int indexOfJump;
    private int indexOfTwist;
    /// <summary>
    /// Round-robin position into the impacts arrays, advanced by each standard death and wrapped
    /// back to 0 once it passes limitOfFalls.
    /// </summary>
    public int indexOfFall;

    /// <summary>
    /// Holds whichever ambient fade is running, so starting a fade in either direction can stop the
    /// other first.
    /// </summary>
    private IEnumerator coroutineGameplayAmbient;

    private IEnumerator coroutineTitleMusic;
    private IEnumerator coroutineGameplayMusic;

    private void Awake() {
        Singleton();
    }

    private void Singleton() {
        if (instance == null) {
            instance = this;
            // DontDestroyOnLoad keeps the controller and its child sources alive across scene
            // loads.
            DontDestroyOnLoad(gameObject);

            // Sources are built only on the surviving instance, so a duplicate never adds child
            // objects or dictionary entries.
            CreateSources();
        }
        else {
            // DestroyImmediate removes the duplicate at once, so its Start never runs to load
            // settings.
            DestroyImmediate(gameObject);
        }
    }

    public void EnableAudio(bool enable) {
        // AudioListener.pause halts all audio globally, independent of the per-source mute flags
        // set by the Configure methods.
        AudioListener.pause = !enable;
    }

    private void Start() {
        // Runs in Start rather than Awake so the sources created in Awake already exist when they
        // are muted.
        ProcessSavedData();
    }

    private void CreateSources() {
        for (int i = 0; i < sounds.Length; i++) {
            // Each sound gets its own child object named after it, for example a sound named Theme
            // gets an object called "AudioSource Theme".
            GameObject soundGameObject = new GameObject("AudioSource " + sounds[i].name);
            soundGameObject.transform.SetParent(transform);

            // The new source is stored back on the Sound; the fade coroutine works on this source
            // through Sound.Source.
            sounds[i].Source = soundGameObject.AddComponent<AudioSource>();
            AddSource(sounds[i].soundType, sounds[i].Source);
        }
    }

    /// <summary>
    /// Appends to the list for that type and creates the list for the first source of a type; a
    /// source added twice appears twice and is simply muted twice.
    /// </summary>
    public void AddSource(SoundType _soundType, AudioSource _source) {
        List<AudioSource> list = null;
        if (sources.TryGetValue(_soundType, out list)) {
            list.Add(_source);
        }
        else {
            list = new List<AudioSource>();
            list.Add(_source);

            sources.Add(_soundType, list);
        }
    }

    private void ProcessSavedData() {
        AudioSerializableData data = AudioSerializableData.Load();
        // No saved settings yet: both channels default to on and are written out so later
        // Configure calls find data to update; the sources are left as created, unmuted.
        if (data == null) {
            data = new AudioSerializableData();
            data.isMusicEbabled = true;
            data.isSfxEnabled = true;

            _isMusicEnabled = true;
            _isSfxEnabled = true;

            AudioSerializableData.Save(data);
        }
        else {
            _isMusicEnabled = data.isMusicEbabled;
            _isSfxEnabled = data.isSfxEnabled;

            // Applying the saved flags here mutes the matching sources before any gameplay sound
            // plays.
            ConfigureSfxSources(_isSfxEnabled);
            ConfigureMusicSources(_isMusicEnabled);
        }
    }

    public bool IsSfxEnabled() {
        return _isSfxEnabled;
    }

    public bool IsMusicEnabled() {
        return _isMusicEnabled;
    }

    /// <summary>
    /// Updates the cached flag and mute state at once, then saves; if Load returns null nothing is
    /// written, and the change holds only for this session.
    /// </summary>
    public void ConfigureSfx(bool _enabled) {
        _isSfxEnabled = _enabled;
        ConfigureSfxSources(_enabled);

        AudioSerializableData data = AudioSerializableData.Load();
        if (data != null) {
            data.isSfxEnabled = _enabled;
            AudioSerializableData.Save(data);
        }
    }

    private void ConfigureSfxSources(bool _enabled) {
        EnableAudioSourcesOfType(SoundType.SFX, _enabled);
        // Besides the typed sources, every fixed inspector source is treated as an effect, so all
        // of those fields must be assigned or this throws.
        DeprecatedEnablingSFXSources(_enabled);
    }

    private void DeprecatedEnablingSFXSources(bool enabled) {
        characterDeathSource.mute = !enabled;
        characterSource.mute = !enabled;
        gameplayEvents.mute = !enabled;
        gameplayAmbientSource.mute = !enabled;
        coinsCollectingSource.mute = !enabled;
        gameplayTrampolineSource.mute = !enabled;
        uiTransitionSource.mute = !enabled;
        gameplaySawSource.mute = !enabled;
        uiButtonsSource.mute = !enabled;
        transitionSource.mute = !enabled;
        characterStoreSource.mute = !enabled;
        eggSource.mute = !enabled;
        UIPopupSource.mute = !enabled;

        flagProgressTransitionSource.mute = !enabled;
        cupRewardingSource.mute = !enabled;
        travelingCoinsSpawnSource.mute = !enabled;
    }

    public void ConfigureMusic(bool _enabled) {
        _isMusicEnabled = _enabled;

        ConfigureMusicSources(_enabled);

        AudioSerializableData data = AudioSerializableData.Load();
        if (data != null) {
            data.isMusicEbabled = _enabled;
            AudioSerializableData.Save(data);
        }
    }

    /// <summary>
    /// Only Sound entries typed Music respond to the music toggle; none of the fixed inspector
    /// sources do.
    /// </summary>
    private void ConfigureMusicSources(bool _enabled) {
        EnableAudioSourcesOfType(SoundType.Music, _enabled);
    }

    private void EnableAudioSourcesOfType(SoundType _soundType, bool _enabled) {
        List<AudioSource> list = null;
        // A type with no registered sources is simply skipped.
        if (sources.TryGetValue(_soundType, out list)) {
            foreach (AudioSource source in list) {
                source.mute = !_enabled;
            }
        }
    }

    public void Play(Sound sound, int soundIndex = 0) {
        sound.Play(soundIndex);
    }

    /// <summary>
    /// Unknown names are ignored after FindSoundByName has logged its warning; soundIndex is passed
    /// through unchanged to the Sound.
    /// </summary>
    public void Play(string soundName, int soundIndex = 0) {
        Sound sound = FindSoundByName(soundName);
        if (sound != null) {
            Play(sound, soundIndex);
        }
    }

    public void Stop(Sound sound) {
        sound.Stop();
    }

    public void Stop(string soundName) {
        Sound sound = FindSoundByName(soundName);
        if (sound != null) {
            Stop(sound);
        }
        else {
            LogSoundNotFoundWarning(soundName);
        }
    }

    /// <summary>
    /// Linear search comparing names exactly; the first match wins if two sounds share a name, and
    /// null comes back with a warning when none matches.
    /// </summary>
    public Sound FindSoundByName(string name) {
        foreach (Sound s in sounds) {
            if (s.name == name) {
                return s;
            }
        }
        Debug.LogWarning("AudioController: sound " + name + " not found");
        return null;
    }

    public void FadeOutSound(string name) {
        Sound sound = FindSoundByName(name);
        if (sound != null) {
            FadeOutSound(sound);
        }
        else {
            LogSoundNotFoundWarning(name);
        }
    }

    public void FadeOutSound(Sound sound) {
        // The coroutine is kept on the Sound so StopSoundFading can cancel this exact fade later.
        sound.coroutine = CoroutineFadeOutSound(sound.Source);
        StartCoroutine(sound.coroutine);
    }

    private IEnumerator CoroutineFadeOutSound(AudioSource audioSource) {
        float _volume = audioSource.volume;
        // Volume drops by half a unit per second, so a source at full volume 1 fades out in about
        // 2 seconds before being stopped; its volume is left at zero afterwards.
        while (_volume > 0) {
            _volume = audioSource.volume = _volume - Time.deltaTime * 0.5f;
            yield return null;
        }

        audioSource.Stop();
        yield return null;
    }

    public void StopSoundFading(Sound sound) {
        // Cancelling leaves the volume wherever the fade had reached, and the source keeps
        // playing.
        if (sound.coroutine != null) {
            StopCoroutine(sound.coroutine);
        }
    }

    public void StopSoundFading(string soundName) {
        Sound sound = FindSoundByName(soundName);
        if (sound != null) {
            StopSoundFading(sound);
        }
        else {
            LogSoundNotFoundWarning(soundName);
        }
    }

    public bool IsPlaying(Sound sound) {
        return sound.IsPlaying();
    }

    public bool IsPlaying(string soundName) {
        Sound sound = FindSoundByName(soundName);
        if (sound != null) {
            return IsPlaying(sound);
        }
        LogSoundNotFoundWarning(soundName);
        return false;
    }

    #region SoundNotFoundWarning

    private void LogSoundNotFoundWarning(string soundName) {
        Debug.LogWarning("AudioController: sound " + soundName + " not found");
    }

    #endregion SoundNotFoundWarning

    /// <summary>
    /// The dedicated Play methods below set a clip on a fixed source and restart it, so each call
    /// cuts off whatever that source was playing; coinsCollectingSource, UIPopupSource,
    /// uiButtonsSource and eggSource are each shared by several sounds.
    /// </summary>
    public void PlayTravelingCoinsSpawn() {
        travelingCoinsSpawnSource.clip = travelingCoinsSpawn;
        travelingCoinsSpawnSource.Play();
    }

    public void PlayFlagProgressTransition() {
        flagProgressTransitionSource.clip = flagProgressTransitionClip;
        flagProgressTransitionSource.Play();
    }

    public void PlayCupRewarding() {
        cupRewardingSource.clip = cupRewardingClip;
        cupRewardingSource.Play();
    }

    public void PlayTravelingEggsSpawn() {
        eggSource.clip = travelingEggsSpawn;
        eggSource.Play();
    }

    public void PlayTravelingEggImpact() {
        eggSource.clip = travelingEggImpact;
        eggSource.Play();
    }

    public void PlayGamblingCoolPresent() {
        characterSource.clip = gamblingPresentNewChicken;
        characterSource.Play();
    }

    public void PlayCoinsStoreSwipe() {
        coinsCollectingSource.clip = coinsStoreSwipeClip;
        coinsCollectingSource.Play();
    }

    public void PlayCashPurchasingSuccess() {
        coinsCollectingSource.clip = cashPurchasingSuccess;
        coinsCollectingSource.Play();
    }

    public void PlayNoAdsPopup() {
        UIPopupSource.clip = noAdsPopupClip;
        UIPopupSource.Play();
    }

    public void PlayNoAdsOfferOne() {
        coinsCollectingSource.clip = noAdsOffer1Clip;
        coinsCollectingSource.Play();
    }

    public void PlayNoAdsOfferTwo() {
        UIPopupSource.clip = noAdsOffer2Clip;
        UIPopupSource.Play();
    }

    public void PlayNewHighscore() {
        coinsCollectingSource.clip = new_highscore_clip;
        coinsCollectingSource.Play();
    }

    public void PlayRewardCoinsPopup() {
        UIPopupSource.clip = rewardCoinsPopupClip;
        UIPopupSource.Play();
    }

    public void PlayRewardCoinsIncrease() {
        coinsCollectingSource.clip = rewardCoinsIncreaseClip;
        coinsCollectingSource.Play();
    }

    public void PlayRewardCoinsEnd() {
        UIPopupSource.clip = rewardCoinsEndClip;
        UIPopupSource.Play();
    }

    public void PlayAdvertHardmodeSound() {
        coinsCollectingSource.clip = hardmodeAdvertMusicClip;
        coinsCollectingSource.Play();
    }

    public void PlayAdvertArcadeModeSound() {
        coinsCollectingSource.clip = arcadeModeAdvertMusicClip;
        coinsCollectingSource.Play();
    }

    public void PlayArcadeButtonUnlocking() {
        coinsCollectingSource.clip = arcadeButtonUnlockingClip;
        coinsCollectingSource.Play();
    }

    public void PlayDebriefPassableFullPopup() {
        UIPopupSource.clip = debriefingPassableFullPopupClip;
        UIPopupSource.Play();
    }

    public void PlayDebriefPassableFullStarReward() {
        coinsCollectingSource.clip = debriefPassableFullStarRewardClip;
        coinsCollectingSource.Play();
    }

    public void PlayDebriefPassableButtonsPopup() {
        UIPopupSource.clip = debPassFullBtnsPopupClip;
        UIPopupSource.Play();
    }

    public void PlayDebriefingPassableLitePopup() {
        UIPopupSource.clip = debriefingPassableLitePopupClip;
        UIPopupSource.Play();
    }

    public void PlayTutorialTap() {
        uiButtonsSource.clip = tutorialTapClip;
        uiButtonsSource.Play();
    }

    public void PlayPurchasingCharacter() {
        uiButtonsSource.clip = charactersStorePurchasingClip;
        uiButtonsSource.Play();
    }

    public void PlayPurchasingLevel() {
        uiButtonsSource.clip = purchasingLevelClip;
        uiButtonsSource.Play();
    }

    public void PlayNotEnoughtCoins() {
        uiButtonsSource.clip = notEnoughtCoinsClip;
        uiButtonsSource.Play();
    }

    public void PlaySwipe() {
        transitionSource.clip = uiSwipeClip;
        transitionSource.Play();
    }

    public void PlayTransitionWhoosh() {
        transitionSource.clip = transitionClip;
        transitionSource.Play();
    }

    public void PlayUISoftButtonClick() {
        uiButtonsSource.clip = uiSoftButtonClick;
        uiButtonsSource.Play();
    }

    public void PlayUIButtonClick() {
        float pitchRange = 0.4f;
        // Random.Range returns a value between -0.2 and 0.4 here, so the pitch lands between 0.8
        // and 1.4, and that pitch stays on uiButtonsSource for the other clips played through it.
        uiButtonsSource.pitch = 1 + Random.Range(-pitchRange / 2, pitchRange);
        uiButtonsSource.clip = uiButtonsClip;
        uiButtonsSource.Play();
    }

    public void PlayEggCreating() {
        eggSource.clip = eggCreatingClip;
        eggSource.Play();
    }

    public void PlayEggCrash() {
        eggSource.clip = eggCrashClip;
        eggSource.Play();
    }

    public void PlaySawDeath() {
        gameplaySawSource.clip = sawDeath;
        gameplaySawSource.Play();
    }

    public void SetGameplaySawSourcePitch(float _pitch) {
        gameplaySawSource.pitch = _pitch;
    }

    public void PlayTrampoline() {
        // Plays whatever clip the source already holds, since no clip is assigned here.
        gameplayTrampolineSource.Play();
    }

    public void PlayUITransitionWhoosh() {
        uiTransitionSource.clip = uiTransitionWhooshClip;
        uiTransitionSource.Play();
    }

    public void PlayGameplayReplayWhoosh() {
        uiTransitionSource.clip = gameplayReplayWhooshClip;
        uiTransitionSource.Play();
    }

    public void SetGameplayAmbientVolume(float _volume) {
        gameplayAmbientSource.volume = _volume;
    }

    public void SetGameplayAmbientPitch(float _pitch) {
        gameplayAmbientSource.pitch = _pitch;
    }

    public void SetCharacterPitch(float _pitch) {
        characterSource.pitch = _pitch;
    }

    public void SetCoinCollectingPitch(float _pitch) {
        coinsCollectingSource.pitch = _pitch;
    }

    public void PlayGameplayAmbient() {
        // Stopping the previous fade first keeps two coroutines from writing the ambient volume at
        // once.
        if (coroutineGameplayAmbient != null) {
            StopCoroutine(coroutineGameplayAmbient);
        }
        coroutineGameplayAmbient = Coroutine_GameplayAmbientStart();
        StartCoroutine(coroutineGameplayAmbient);
    }

    private IEnumerator Coroutine_GameplayAmbientStart() {
        // Starts silent and rises by one unit per second, clamped at 1, so the ambient reaches
        // full volume in about a second.
        gameplayAmbientSource.volume = 0;
        gameplayAmbientSource.Play();
        float _volume = 0;

        while (_volume < 1f) {
            _volume += Time.deltaTime;
            if (_volume > 1f) {
                _volume = 1f;
            }
            gameplayAmbientSource.volume = _volume;
            yield return null;
        }
        yield return null;
    }

    public void StopGameplayAmbient() {
        if (coroutineGameplayAmbient != null) {
            StopCoroutine(coroutineGameplayAmbient);
        }
        // Replacing the running coroutine with a fade-down means a stop requested mid fade-in
        // falls from the volume reached so far.
        coroutineGameplayAmbient = Coroutine_GameplayAmbientStop();
        StartCoroutine(coroutineGameplayAmbient);
    }

    public void MuteGameplayAmbient() {
        // Sets the volume only; the source keeps playing, and a running fade overwrites this on
        // its next frame.
        gameplayAmbientSource.volume = 0;
    }

    private IEnumerator Coroutine_GameplayAmbientStop() {
        // Falls from the current volume at one unit per second, clamped at 0, then stops the
        // source; from 0.5 that takes about half a second.
        float _volume = gameplayAmbientSource.volume;

        while (_volume > 0) {
            _volume -= Time.deltaTime;
            if (_volume < 0) {
                _volume = 0;
            }
            gameplayAmbientSource.volume = _volume;
            yield return null;
        }

        gameplayAmbientSource.Stop();
        yield return null;
    }

    public void PlayFinishing() {
        gameplayEvents.clip = finishingClip;
        gameplayEvents.Play();
    }

    public void PlayCoinCollecting() {
        coinsCollectingSource.clip = coinCollectingClip;
        coinsCollectingSource.Play();
    }

    public void PlayJump() {
        // Cycles through jumps in order and wraps to the start; with three clips the order is 0,
        // 1, 2, 0.
        characterSource.clip = jumps[indexOfJump];
        characterSource.Play();
        indexOfJump++;
        if (indexOfJump >= jumps.Length) {
            indexOfJump = 0;
        }
    }

    public void PlayTwist() {
        characterSource.clip = twist[indexOfTwist];
        characterSource.Play();
        // Maps 0 to 1 and 1 to 0, so only the first two twist clips are used, alternately.
        indexOfTwist = -indexOfTwist + 1;
    }

    public void PlayStandartDeath(float _power) {
        // Thresholds are strictly greater than: above 40 picks hardest, above 30 strong, above 15
        // normal, and 15 or less weak; a power of exactly 30 therefore selects normal.
        if (_power > 40) {
            characterDeathSource.clip = impactsHardest[indexOfFall];
        }
        else {
            if (_power > 30) {
                characterDeathSource.clip = impactsStrong[indexOfFall];
            }
            else {
                if (_power > 15) {
                    characterDeathSource.clip = impactsNormal[indexOfFall];
                }
                else {
                    characterDeathSource.clip = impactsWeak[indexOfFall];
                }
            }
        }
        characterDeathSource.Play();
        indexOfFall++;
        // Wraps after index limitOfFalls, so the clips used run 0, 1, 2, 3, 0.
        if (indexOfFall > limitOfFalls) {
            indexOfFall = 0;
        }
    }

    /// <summary>
    /// Uses the same power thresholds but always the fifth clip of the chosen array, and leaves
    /// indexOfFall unchanged.
    /// </summary>
    public void PlaySlomoDeath(float _power) {
        if (_power > 40) {
            characterDeathSource.clip = impactsHardest[4];
        }
        else {
            if (_power > 30) {
                characterDeathSource.clip = impactsStrong[4];
            }
            else {
                if (_power > 15) {
                    characterDeathSource.clip = impactsNormal[4];
                }
                else {
                    characterDeathSource.clip = impactsWeak[4];
                }
            }
        }
        characterDeathSource.Play();
    }
}
