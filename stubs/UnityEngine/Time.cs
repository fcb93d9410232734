// Stand-in for Unity's Time (UnityEngine): each frame lasts frameTime seconds (1/60 by default),
// scaled by timeScale; the fixed step is fixedDeltaTime.
namespace UnityEngine
{
    public static class Time
    {
        internal static float frameTime = 1f / 60f;
        internal static bool inFixedStep;
        static float _deltaTime;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// During a fixed step, time still gives the frame's value here; Unity returns fixedTime
        /// there.
        /// </summary>
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : _deltaTime; } }

        internal static void BeginFrame()
        {
            frameCount++;
            _deltaTime = frameTime * timeScale;
            time += _deltaTime;
            unscaledTime += frameTime;
        }

        internal static void Reset()
        {
            frameTime = 1f / 60f;
            time = unscaledTime = 0;
            frameCount = 0;
            _deltaTime = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
