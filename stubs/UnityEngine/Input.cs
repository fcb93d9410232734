// Stand-in for Unity's Input (UnityEngine): the keys and mouse state that the host sets for a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly bool[] mouseDown = new bool[3], mouseHeld = new bool[3], mouseUp = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }

        public static bool GetMouseButton(int button) { return mouseHeld[button]; }

        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

        /// <summary>Keyboard axes from the held keys; the mouse axes stay at 0.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                default: return 0f;
            }
        }

        static float Axis(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1f : 0f; }

        internal static void PressKey(KeyCode key)
        {
            down.Add(key);
            held.Add(key);
        }

        internal static void Tap(Vector3 position)
        {
            mousePosition = position;
            mouseDown[0] = mouseHeld[0] = true;
        }

        /// <summary>What was pressed this frame is released on the next.</summary>
        internal static void EndFrame()
        {
            up.Clear();
            up.UnionWith(down);
            held.ExceptWith(down);
            down.Clear();
            for (int i = 0; i < 3; i++)
            {
                mouseUp[i] = mouseDown[i];
                if (mouseDown[i]) mouseHeld[i] = false;
                mouseDown[i] = false;
            }
        }
    }
}
