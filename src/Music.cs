/*
 * Keeps one of three music tracks (title, dynamic or gameplay) playing through AudioController and
 * fades out the track being replaced. The sounds are looked up by name once, when the first
 * instance wakes, so AudioController.instance must exist by then. Gameplay music is paired with
 * the gameplay ambient loop, which switching to either of the other tracks stops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Music : MonoBehaviour
{
    static Music instance;

    Sound musicGameplay;
    Sound musicDynamic;
    Sound musicTitle;

    public static Music Instance { get { return instance; } }

    void Awake()
    {
        if (!instance)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            CacheSounds();			
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void CacheSounds()
    {
        musicGameplay = AudioController.instance.FindSoundByName("MusicGameplay");
        musicTitle = AudioController.instance.FindSoundByName("MusicTitle");
        musicDynamic = AudioController.instance.FindSoundByName("MusicDynamic");
    }

    public void PlayGameplayMusic()
    {
        // Title and dynamic are faded out before gameplay starts. The gameplay track is started
        // only if it isn't already playing, so repeated calls don't restart it.
        if (IsDynamicMusicPlaying())
        {
            StopDynamicMusic();
        }
        if (IsTitleMusicPlaying())
        {
            StopTitleMusic();
        }

        AudioController.instance.PlayGameplayAmbient();

        if (!IsGameplayMusicPlaying())
            AudioController.instance.Play(musicGameplay, 0);
    }

    public void PlayDynamicMusic()
    {
        if (IsGameplayMusicPlaying())
        {
            StopGameplayMusic();
        }

        AudioController.instance.StopGameplayAmbient();
        // Title and dynamic are treated as interchangeable: if either one is already playing, this
        // method and PlayTitleMusic leave it running. For example, calling PlayDynamicMusic while
        // the title track plays keeps the title track.
        if (!IsTitleMusicPlaying() && !IsDynamicMusicPlaying())
            AudioController.instance.Play(musicDynamic, 0);
    }

    public void PlayTitleMusic()
    {
        if (IsGameplayMusicPlaying())
        {
            StopGameplayMusic();
        }

        AudioController.instance.StopGameplayAmbient();

        if (!IsDynamicMusicPlaying() && !IsTitleMusicPlaying())
            AudioController.instance.Play(musicTitle, 0);
    }

    bool IsTitleMusicPlaying()
    {
        return AudioController.instance.IsPlaying(musicTitle);
    }

    bool IsDynamicMusicPlaying()
    {
        return AudioController.instance.IsPlaying(musicDynamic);
    }

    bool IsGameplayMusicPlaying()
    {
        return AudioController.instance.IsPlaying(musicGameplay);
    }

    public void StopTitleMusic()
    {
        AudioController.instance.FadeOutSound(musicTitle);
    }

    public void StopDynamicMusic()
    {
        AudioController.instance.FadeOutSound(musicDynamic);
    }

    public void StopGameplayMusic()
    {
        // The ambient loop is stopped as well, so it ends together with the gameplay track.
        AudioController.instance.StopGameplayAmbient();
        AudioController.instance.FadeOutSound(musicGameplay);
    }

    public void StopGameplayMusicImmediate()
    {
        // Works like StopGameplayMusic, except that the track stops at once instead of fading out.
        AudioController.instance.StopGameplayAmbient();
        AudioController.instance.Stop(musicGameplay);
    }
}
