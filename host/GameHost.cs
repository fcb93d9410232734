// The host: plays Unity's part. It registers the scenes, loads the first one, runs frames and
// carries out the commands it reads (tap, key, hold, release, drag, press, contact, wait, screen,
// quit).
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
        public static void Start(string dataPath)
        {
            Engine.Start(Path.GetFullPath(dataPath));
            GameScenes.Register();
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

        /// <summary>Clicks the showing button (UI or 3D) whose object has that name.</summary>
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
                // A 3D button as Button3DManager presses and releases it under a tap.
                Button3D button3D = go.GetComponent<Button3D>();
                if (button3D != null && button3D.isActive)
                {
                    button3D.PressingAction();
                    button3D.ReleasingAction();
                    button3D.onClick.Invoke();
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
