/*
 * Picks at most one of its decorations to show each time the pattern initializes, or hides them
 * all when the isEnabled parameter is off.
 */
using UnityEngine;

namespace PatternDecorator {
    public class Decorator : AbstractPatternBehaviour {
        public Decoration[] decorations;
        public BoolParameter isEnabled;

        public override void OnEachInitialization()
        {
            if (isEnabled.value)
            {
                Reinitialize();
            }
            else
            {
                HideAllDecorations();
            }
        }

        public void Reinitialize()
        {
            if (!isEnabled.value)
            {
                return;
            }

            // The integer Range excludes its upper bound, so the roll covers 0 to
            // decorations.Length; with 3 decorations a roll of 3 matches none and all stay hidden,
            // one chance in four.
            int activeIndex = Random.Range(0, decorations.Length + 1);
            int i = 0;
            foreach (Decoration _decoration in decorations)
            {  
                if (i == activeIndex)
                {
                    _decoration.gameObject.SetActive(true);
                    _decoration.Reinitialize();
                }
                else
                {
                    _decoration.gameObject.SetActive(false);
                }
                i++;
            }
        }

        void HideAllDecorations()
        {
            foreach (Decoration _decoration in decorations)
            {
                _decoration.gameObject.SetActive(false);
            }
        }
    }

}
