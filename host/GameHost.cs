// The host: plays Unity's part and the outside world's. It registers the scenes, carries out the
// start options, loads the first one, runs frames and carries out the commands it reads (tap, key,
// hold, release, drag, press, contact, wait, screen, quit; the build, the device, the ad network
// and the SDKs' answers).
namespace Host
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;

    public static class GameHost
    {
        /// <summary>A fresh world; the options are commands carried out before the first scene (e.g. "arcade").</summary>
        public static void Start(string dataPath, params string[] options)
        {
            Engine.Start(Path.GetFullPath(dataPath));
            // A fresh outside world too: no ads, no remote config, no GDPR country.
            IronSource.Reset();
            GameAnalyticsSDK.GameAnalytics.ResetCommandCenter();
            Telbetor.TelbetorPromo.SetGDPRCountry(false);
            GameScenes.Register();
            foreach (string option in options) Command(option, Console.Out);
            Engine.Boot();
            Engine.Frame();
        }

        public static void Run(TextReader input, TextWriter output)
        {
            string line;
            while (!Engine.quitRequested && (line = input.ReadLine()) != null)
            {
                if (!Command(line.Trim(), output)) break;
            }
        }

        /// <summary>Carries out one command; false for quit.</summary>
        public static bool Command(string line, TextWriter output)
        {
            string[] parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            string arg = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "tap":
                    string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Engine.Tap(Number(xy[0]), Number(xy[1]));
                    Engine.Frame();
                    break;
                case "key":
                    Engine.Key(Key(arg));
                    Engine.Frame();
                    break;
                case "hold":
                    // Down on this frame, held on the frames after, until release.
                    Engine.Key(Key(arg));
                    Engine.Frame();
                    Engine.Hold(Key(arg), true);
                    break;
                case "release":
                    Engine.Hold(Key(arg), false);
                    Engine.Frame();
                    break;
                case "drag":
                    // The touch held at X Y for a frame; drags on the frames after move it, else it lifts.
                    string[] to = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Engine.Drag(Number(to[0]), Number(to[1]));
                    Engine.Frame();
                    break;
                case "press":
                    Press(arg, output);
                    Engine.Frame();
                    break;
                case "type":
                    InputField field = Engine.ActiveObjects().Select(o => o.GetComponent<InputField>()).FirstOrDefault(f => f != null);
                    if (field == null) output.WriteLine("no input field");
                    else field.onEndEdit.Invoke(field.text = arg);
                    Engine.Frame();
                    break;
                case "contact":
                    // Two objects touching, as physics would report it: contact A B [Enter|Stay|Exit];
                    // a name with spaces goes in double quotes.
                    string[] ab = Regex.Matches(arg, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
                    GameObject a = GameObject.Find(ab[0]), b = ab.Length > 1 ? GameObject.Find(ab[1]) : null;
                    if (a == null || b == null) output.WriteLine("no objects " + arg);
                    else Engine.Contact(a, b, ab.Length > 2 ? ab[2] : "Enter");
                    Engine.Frame();
                    break;
                case "wait":
                    Engine.Wait(Number(arg));
                    break;
                case "screen":
                    Screen(output);
                    break;
                case "load":
                    SceneManager.LoadScene(arg);
                    Engine.Frame();
                    break;
                case "arcade":
                    // The arcade build setting, which the first scene reads: a start option.
                    Prefabs.Asset<BoolParameter>("isArcadeEnabled").value = true;
                    break;
                case "language":
                    Engine.SetLanguage((SystemLanguage)Enum.Parse(typeof(SystemLanguage), arg, true));
                    break;
                case "screensize":
                    string[] wh = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Engine.SetScreen(int.Parse(wh[0]), int.Parse(wh[1]));
                    break;
                case "frametime":
                    Engine.SetFrameTime(Number(arg));
                    break;
                case "quality":
                    if (arg != "") QualitySettings.SetQualityLevel(int.Parse(arg));
                    output.WriteLine("quality " + QualitySettings.GetQualityLevel());
                    break;
                case "video":
                    // The ad network, for ironSource and the Android side alike: a rewarded video
                    // available or none; the one showing watched to the end or closed.
                    if (arg == "available" || arg == "none")
                    {
                        IronSource.SetRewardedVideoAvailable(arg == "available");
                        Engine.SetVideoAvailable(arg == "available");
                    }
                    else
                    {
                        IronSource.FinishRewardedVideo(arg == "watched");
                        Engine.FinishVideo(arg == "watched");
                    }
                    Engine.Frame();
                    break;
                case "interstitial":
                    IronSource.SetInterstitialReady(arg == "ready");
                    break;
                case "banner":
                    IronSource.SetBannerReady(arg == "ready");
                    break;
                case "config":
                    // A remote config value, and the remote config ready.
                    string[] kv = arg.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                    GameAnalyticsSDK.GameAnalytics.SetCommandCenterValue(kv[0], kv.Length > 1 ? kv[1] : null);
                    GameAnalyticsSDK.GameAnalytics.SetCommandCenterReady(true);
                    break;
                case "gdpr":
                    // Whether the device is in a GDPR country, as the promo SDK reports it.
                    Telbetor.TelbetorPromo.SetGDPRCountry(arg == "yes");
                    break;
                case "consent":
                    Ketchapp.KetchappPromo.AnswerGDPR(arg == "yes");
                    Engine.Frame();
                    break;
                case "promo":
                    Ketchapp.KetchappPromo.AnswerPromotion(arg);
                    Engine.Frame();
                    break;
                case "quit":
                    return false;
                default:
                    output.WriteLine("unknown command: " + parts[0]);
                    break;
            }
            return true;
        }

        static KeyCode Key(string name)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>Clicks the showing UI button whose object has that name, or taps the screen point of
        /// such a 3D button, for Button3DManager to press it (the caller's next frame releases it).</summary>
        public static bool Press(string name, TextWriter output)
        {
            foreach (GameObject go in Engine.ActiveObjects().Where(o => o.name == name))
            {
                Button button = go.GetComponent<Button>();
                if (button != null && button.enabled)
                {
                    button.onClick.Invoke();
                    return true;
                }
                Button3D button3D = go.GetComponent<Button3D>();
                if (button3D != null && button3D.isActive)
                {
                    Vector3 point = Camera.main.WorldToScreenPoint(go.transform.position);
                    Engine.Tap(point.x, point.y);
                    Engine.Frame();
                    return true;
                }
            }
            output.WriteLine("no button " + name);
            return false;
        }

        public static void Screen(TextWriter output)
        {
            output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            foreach (GameObject go in Engine.ActiveObjects())
            {
                Text text = go.GetComponent<Text>();
                if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) output.WriteLine("text " + go.name + ": " + text.text);
                TextMesh mesh = go.GetComponent<TextMesh>();
                if (mesh != null && !string.IsNullOrEmpty(mesh.text)) output.WriteLine("text " + go.name + ": " + mesh.text);
                Button button = go.GetComponent<Button>();
                Button3D button3D = go.GetComponent<Button3D>();
                if ((button != null && button.enabled) || (button3D != null && button3D.isActive)) output.WriteLine("button " + go.name);
            }
        }
    }
}
