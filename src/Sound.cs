using System.Collections;
using UnityEngine;

/// <summary>
/// A named sound of AudioController: its clips and settings, played on the source that the
/// controller creates for it.
/// </summary>
[System.Serializable]
public class Sound
{
    public string name;
    public SoundType soundType;
    public AudioClip[] clips;
    public float volume = 1f;
    public float pitch = 1f;
    public bool loop;

    /// <summary>
    /// The running fade, kept so that it can be stopped.
    /// </summary>
    [System.NonSerialized]
    public IEnumerator coroutine;

    public AudioSource Source { get; set; }

    /// <summary>
    /// A running fade is stopped first, so it doesn't stop the sound again.
    /// </summary>
    public void Play(int index)
    {
        AudioController.instance.StopSoundFading(this);
        coroutine = null;
        if (clips != null && index < clips.Length)
        {
            Source.clip = clips[index];
        }
        Source.volume = volume;
        Source.pitch = pitch;
        Source.loop = loop;
        Source.Play();
    }

    public void Stop()
    {
        Source.Stop();
    }

    /// <summary>
    /// A sound fading out is on its way to stop, so it counts as not playing and may be started
    /// again.
    /// </summary>
    public bool IsPlaying()
    {
        return Source.isPlaying && coroutine == null;
    }
}
