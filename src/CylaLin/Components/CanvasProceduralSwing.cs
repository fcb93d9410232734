namespace CylaLin.Components
{
    using UnityEngine;

    /// <summary>
    /// Swings a UI element back and forth around its initial anchored position. Whoever moves the
    /// element sets InitialPosition too, or the swing pulls it back.
    /// </summary>
    public class CanvasProceduralSwing : MonoBehaviour
    {
        public Vector2 amplitude = new Vector2(0f, 5f);
        /// <summary>
        /// Swings per second; real time, so the swing goes on while the game is paused.
        /// </summary>
        public float frequency = 1f;

        RectTransform rectTransform;

        public Vector2 InitialPosition { get; set; }

        void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
            InitialPosition = rectTransform.anchoredPosition;
        }

        void Update()
        {
            float _swing = Mathf.Sin(Time.unscaledTime * frequency * 2f * Mathf.PI);
            rectTransform.anchoredPosition = InitialPosition + amplitude * _swing;
        }
    }
}
