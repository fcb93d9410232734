// Stand-in for Unity's Input (UnityEngine): the keys and mouse state that the host sets for a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly bool[] mouseDown = new bool[3], mouseHeld = new bool[3], mouseUp = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>Where the mouse was at the end of the last frame; a new touch starts there.</summary>
        static Vector3 lastMousePosition;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }

        public static bool GetMouseButton(int button) { return mouseHeld[button]; }

        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

        /// <summary>Keyboard axes from the held keys; the mouse axes are the mouse's move this frame in
        /// pixels times 0.1, Unity's default sensitivity.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return (mousePosition.x - lastMousePosition.x) * 0.1f;
                case "Mouse Y": return (mousePosition.y - lastMousePosition.y) * 0.1f;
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
            mousePosition = lastMousePosition = position;
            mouseDown[0] = mouseHeld[0] = true;
        }

        /// <summary>Keeps the button held (pressed anew if it was up) with the mouse moved to position.</summary>
        internal static void Drag(Vector3 position)
        {
            if (mouseUp[0]) mouseUp[0] = false;
            else if (!mouseHeld[0]) { mouseDown[0] = true; lastMousePosition = position; }
            mouseHeld[0] = true;
            mousePosition = position;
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
                mouseUp[i] = mouseHeld[i];
                mouseHeld[i] = mouseDown[i] = false;
            }
            lastMousePosition = mousePosition;
        }
    }
}
