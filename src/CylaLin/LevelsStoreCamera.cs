/*
 * Exposes the most recently awakened instance statically, so other code can trigger a camera shake
 * animation.
 */
using UnityEngine;
using CylaLin;

namespace CylaLin
{
    public class LevelsStoreCamera : MonoBehaviour
    {
        public static LevelsStoreCamera instance;
        public Animation shakeAnimation;

        void Awake()
        {
            instance = this;
        }

        public void ShakeCamera()
        {
            // Stopping first makes repeated calls restart the clip from its beginning.
            shakeAnimation.Stop();
            shakeAnimation.Play("strong");
        }
    }
}
