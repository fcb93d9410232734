/*
 * View for one level button. Configure sets the label, the lock state and the base colours, and
 * fills the first N stars for a completed level. OnButton plays a click and forwards to
 * onButtonPressed only when the level is unlocked. Fadein and FadeOut slide the button in from, or
 * out to, a position far to the left, over about 0.2 seconds after a delay. The slide distance is
 * scaled by the screen's aspect ratio.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LevelsSelectingMenu
{
    public class ItemRepresentation : MonoBehaviour 
    {
        public RectTransform rectTransform;

        public Text label;
        public Image baseImage;
        public GameObject starsPivot;
        public GameObject lockSprite;
        public Image[] stars;

        public ItemButtonDelegate onButtonPressed;
        
        public Color baseColorComplete;
        public Color baseColorUnlocked;
        public Color baseColorLocked;
        public Color starColorEmpty;
        public Color starColorFilled;

        public Sprite solidBaseSprite;
        public Sprite dottedBaseSprite;
        
        /// <summary>
        /// Stored by Configure; read back by OnButton through isLocked.
        /// </summary>
        int starsAchieved;
        bool isLocked;

        public void OnButton()
        {
            if (isLocked == false)
            {
                PlayButtonSound();
                if (onButtonPressed != null)
                {
                    onButtonPressed();    
                }
            }
        }

        void PlayButtonSound()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }

        public void Configure(string _name, int _starsAchieved, bool _isLocked)
        {
            label.text = _name;
            starsAchieved = _starsAchieved;
            isLocked = _isLocked;
            
            if (isLocked == false)
            {
                lockSprite.SetActive(false);
                // Any stars mean the level is completed, which gets the completed base colour.
                if (starsAchieved > 0)
                {
                    starsPivot.SetActive(true);
                    // _starsAchieved must not exceed stars.Length; a larger count throws
                    // IndexOutOfRangeException.
                    for (int i = 0; i < _starsAchieved; i++)
                    {
                        stars[i].color = starColorFilled;
                    }
                    PaintBaseCompleted();
                }
                else
                {
                    PaintBaseUnlocked();
                }
            }
            else
            {
                // A locked button gets the dotted base sprite and hides its stars behind the lock
                // icon.
                PaintBaseLocked();
                starsPivot.SetActive(false);
                lockSprite.SetActive(true);
            }
        }

        public void Fadein(float _delay)
        {
            StartCoroutine(CoroutineFadein(_delay));
        }

        IEnumerator CoroutineFadein(float _delay)
        {
            float screenWidth = 800;
            // Example: 1920×1080 gives ratio 1080 / 3840 = 0.28125, so the button starts about
            // 2844 units left; 1080×1920 gives ratio 0.889 and about 900 units.
            float ratio = (float)Screen.height / (Screen.width * 2);
            // The resting position is read at call time, so the button must already be in its
            // final place when Fadein starts.
            Vector2 _initialPosition = rectTransform.anchoredPosition;
            Vector2 _startPosition = _initialPosition - new Vector2(screenWidth / ratio, 0);
            Vector2 _path = _startPosition - _initialPosition;
            float _time = 1f;

            // The button is moved off to the left before the wait, so it stays hidden during the
            // delay.
            rectTransform.anchoredPosition = _startPosition;

            // Waits an extra half second on top of the caller's delay.
            yield return new WaitForSeconds(_delay + 0.5f);
            while (_time > 0)
            {
                // _time falls from 1 to 0 at 5 per second, so the slide takes about 0.2 seconds
                // and is clamped at 0 to land exactly on the resting position.
                _time -= Time.deltaTime * 5;
                if (_time < 0)
                {
                    _time = 0;
                }

                // At _time 1 the button is at the start position; at 0 it is back at its resting
                // position.
                rectTransform.anchoredPosition = _initialPosition + _path * _time;
                yield return null;
            }
            yield return null;
        }

        public void FadeOut(float _delay)
        {
            StartCoroutine(CoroutineFadeOut(_delay));
        }

        IEnumerator CoroutineFadeOut(float _delay)
        {
            float screenWidth = 800;
            float ratio = (float)Screen.height / (Screen.width * 2);
            Vector2 _initialPosition = rectTransform.anchoredPosition;
            // Same distance as Fadein, but with no extra half-second wait; the button ends off to
            // the left and stays there.
            Vector2 _finalPosition = _initialPosition - new Vector2(screenWidth / ratio, 0);
            Vector2 _path = _finalPosition - _initialPosition;
            float _time = 0f;

            yield return new WaitForSeconds(_delay);
            while (_time < 1f)
            {
                // _time rises from 0 to 1 in about 0.2 seconds and is clamped so the button stops
                // exactly at the final position.
                _time += Time.deltaTime * 5;
                if (_time > 1)
                {
                    _time = 1;
                }

                rectTransform.anchoredPosition = _initialPosition + _path * _time;
                yield return null;
            }
            yield return null;
        }

        void PaintBaseLocked()
        {
            baseImage.color = baseColorLocked;
            baseImage.sprite = dottedBaseSprite;
            // Tiled mode repeats the dotted sprite instead of stretching it.
            baseImage.type = Image.Type.Tiled;
        }

        void PaintBaseUnlocked()
        {
            // The unlocked and completed styles change only the colour and leave the base sprite
            // as it is.
            baseImage.color = baseColorUnlocked;
        }
        
        void PaintBaseCompleted()
        {
            baseImage.color = baseColorComplete;
        }
        
    }
}
