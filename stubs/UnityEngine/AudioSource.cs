// Stand-in for Unity's AudioSource (UnityEngine): keeps what is set; no sound is played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        float _volume = 1f;
        public bool mute;
        public bool loop;

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }

        /// <summary>Stays true until Stop, since no clip ever ends here.</summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
