/*
 * Plays store sounds through the shared AudioController and does nothing when no controller
 * exists. The title music starts in Start.
 */
using UnityEngine;

namespace ItemsStore.Chickens
{
    public class ChickensStoreAudio : MonoBehaviour 
    {
        private Sound soundTitleMusic;
        void Awake()
        {
            CacheSounds();
        }

        void CacheSounds()
        {
            if (AudioController.instance != null)
            {
                soundTitleMusic = AudioController.instance.FindSoundByName("MusicTitle");
            }
        }

        void Start()
        {
            PlayTitleMusic();
        }
        
        void PlayTitleMusic()
        {
            if (AudioController.instance != null)
            {
                // The title music is played by Music.Instance, but only when an AudioController is
                // also present.
                Music.Instance.PlayTitleMusic();
            }
        }
        
        public void PlayButtonUI()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }

        public void PlayPurchasing()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayPurchasingCharacter();
            }
        }

        /// <summary>
        /// The not-enough-coins cue reuses the tutorial tap sound.
        /// </summary>
        public void PlayNotEnoughtCoins()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayTutorialTap();
            }
        }
    }
}
