// The host's controls of the Unity stand-in (not Unity API): start a world, register scenes, run
// frames, press keys, tap or drag on the screen, deliver contacts and attach animation events; the
// device (screen, language, frame time) and the Android side's rewarded video.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>How many frames after its trigger an attached animation event is called.</summary>
        public const int AnimationFrames = 5;

        /// <summary>The name under which to attach the events of an Animator's default state, the
        /// clip it plays when it becomes active (e.g. a menu's fade-in calling OnFadedIn).</summary>
        public const string DefaultState = "default";

        public static bool quitRequested { get { return World.quit; } }

        /// <summary>Logged exceptions of this world (game code throwing inside a message).</summary>
        public static IReadOnlyList<Exception> exceptions { get { return Debug.exceptions; } }

        /// <summary>A fresh world that saves under the data folder, on the default screen, language and
        /// quality level; no scene is registered yet.</summary>
        public static void Start(string dataPath)
        {
            World.Reset();
            Time.Reset();
            Input.EndFrame();
            Input.EndFrame();
            Debug.exceptions.Clear();
            Application.persistentDataPath = dataPath;
            SetScreen(1080, 1920);
            SetLanguage(SystemLanguage.English);
            QualitySettings.SetQualityLevel(5);
            AndroidJavaObject.videoAvailable = AndroidJavaObject.videoShowing = false;
            System.IO.Directory.CreateDirectory(dataPath);
        }

        public static void RegisterScene(string name, Action build)
        {
            World.scenes.Add((name, build));
        }

        /// <summary>Runs the [RuntimeInitializeOnLoadMethod] methods, then loads the scene of build index 0.</summary>
        public static void Boot()
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "Assembly-CSharp"))
                foreach (Type t in a.GetTypes())
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false))
                        {
                            try { m.Invoke(null, null); }
                            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                        }
            World.LoadSceneNow(0);
        }

        /// <summary>A prefab: an object kept out of the scenes (no messages, not found, kept across
        /// loads); objects created inside build are part of it.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            bool was = World.buildingAsset;
            World.buildingAsset = true;
            try
            {
                var go = new GameObject(name);
                build?.Invoke(go);
                return go;
            }
            finally { World.buildingAsset = was; }
        }

        public static void Frame()
        {
            World.Frame();
        }

        public static void Wait(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Time.frameTime));
            for (int i = 0; i < frames && !World.quit; i++) World.Frame();
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void Key(KeyCode key)
        {
            Input.PressKey(key);
        }

        /// <summary>Keeps a key pressed with Key held on the frames after; with held false, lets it go:
        /// it is up on the next frame.</summary>
        public static void Hold(KeyCode key, bool held)
        {
            if (held)
            {
                Input.held.Add(key);
                Input.up.Remove(key);
            }
            else if (Input.held.Remove(key)) Input.up.Add(key);
        }

        /// <summary>Touches the screen at (x, y) pixels, from the bottom left, for the next frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.Tap(new Vector3(x, y, 0f));
        }

        /// <summary>Holds the touch at (x, y) for the next frame: a press there if none is held, else
        /// a move of the held touch (the mouse axes give the move). Without a further call it is
        /// released on the frame after.</summary>
        public static void Drag(float x, float y)
        {
            Input.Drag(new Vector3(x, y, 0f));
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>The device's language (Application.systemLanguage).</summary>
        public static void SetLanguage(SystemLanguage language)
        {
            Application.systemLanguage = language;
        }

        /// <summary>How long each frame lasts, unscaled: a slow device takes longer than 1/60 s.</summary>
        public static void SetFrameTime(float seconds)
        {
            Time.frameTime = seconds;
        }

        /// <summary>Whether the Android side's ad network has a video for showVideoAd.</summary>
        public static void SetVideoAvailable(bool available)
        {
            AndroidJavaObject.videoAvailable = available;
        }

        /// <summary>Ends the Android side's video being shown: watched to the end, or closed.</summary>
        public static void FinishVideo(bool watched)
        {
            AndroidJavaObject.FinishVideo(watched);
        }

        /// <summary>Delivers a contact as the physics engine would: OnTrigger{phase} when either
        /// collider is a trigger, else OnCollision{phase}; phase is Enter, Stay or Exit.</summary>
        public static void Contact(GameObject a, GameObject b, string phase = "Enter")
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
            Deliver(a, cb, b, trigger, phase);
            Deliver(b, ca, a, trigger, phase);
        }

        static void Deliver(GameObject self, Collider other, GameObject otherObject, bool trigger, string phase)
        {
            if (self == null || !self.activeInHierarchy || otherObject == null) return;
            object arg = other;
            if (!trigger)
            {
                Vector3 normal = (self.transform.position - otherObject.transform.position).normalized;
                Vector3 point = (self.transform.position + otherObject.transform.position) / 2f;
                arg = new Collision { collider = other, contacts = new[] { new ContactPoint(point, normal) } };
            }
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            var receivers = new List<GameObject> { self };
            Rigidbody rb = self.GetComponentInParent<Rigidbody>();
            if (rb != null && rb.gameObject != self) receivers.Add(rb.gameObject);
            foreach (GameObject r in receivers)
                foreach (Component c in r.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) Messages.Send(mb, message, arg);
        }

        /// <summary>After the trigger or clip called name on target, the stand-in calls method on the
        /// target's scripts, as the clip's animation event would.</summary>
        public static void AttachAnimationEvent(GameObject target, string name, string method)
        {
            if (target.animationEvents == null) target.animationEvents = new Dictionary<string, List<string>>();
            if (!target.animationEvents.TryGetValue(name, out List<string> methods))
                target.animationEvents[name] = methods = new List<string>();
            methods.Add(method);
        }

        internal static void Animate(GameObject target, string name)
        {
            if (target.animationEvents == null || !target.animationEvents.TryGetValue(name, out List<string> methods)) return;
            foreach (string m in methods) World.animationCalls.Add((Time.frameCount + AnimationFrames, target, m));
        }

        /// <summary>The active scene's objects that are showing, for the host's screen command.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            return World.SceneObjects().Where(go => go.activeInHierarchy);
        }
    }
}
