/*
 * Abstract asset whose subclasses supply a clip, volume and pitch, and Play hands all three to an
 * AudioSource.
 */
namespace CylaLin.Audio
{
    using UnityEngine;

    public abstract class AudioEvent : ScriptableObject
    {
        public abstract AudioClip GetAudioClip();

        public abstract float GetVolume();

        public abstract float GetPitch();

        /// <summary>
        /// Assigns clip, volume and pitch before starting playback, so the source starts with these
        /// settings.
        /// </summary>
        public virtual void Play(AudioSource audioSource)
        {
            audioSource.clip = GetAudioClip();
            audioSource.volume = GetVolume();
            audioSource.pitch = GetPitch();
            audioSource.Play();
        }
    }
}
