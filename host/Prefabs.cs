// The prefabs that scripts receive in public fields, built in code once per world; art is left
// blank. Each prefab is a property named after the inspector field that receives it (camelCase,
// as the field), so a script's prefab fields can be filled by name (Fill). The prefabs of each part
// of the game are in Prefabs/.
namespace Host
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using CylaLin.GameEvents;
    using CylaLin.GameEvents.Internal;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();

        /// <summary>The prefab of that name, built on first use in this world.</summary>
        static GameObject Make(string name, Action<GameObject> build)
        {
            if (built.TryGetValue(name, out GameObject prefab) && prefab != null) return prefab;
            return built[name] = Engine.Prefab(name, build);
        }

        /// <summary>Sets every GameObject field of the component that has a prefab of its name.</summary>
        public static void Fill(Component target)
        {
            foreach (FieldInfo field in target.GetType().GetFields())
            {
                if (field.FieldType != typeof(GameObject)) continue;
                PropertyInfo prefab = typeof(Prefabs).GetProperty(field.Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                if (prefab != null) field.SetValue(target, prefab.GetValue(null));
            }
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        /// <summary>An enabled listener on the object answers the event with the responses.</summary>
        public static void Listen(GameObject on, GameEvent gameEvent, params UnityAction[] responses)
        {
            EventListener listener = on.AddComponent<EventListener>();
            listener.gameEvent = gameEvent;
            foreach (UnityAction response in responses) listener.responce.AddListener(response);
        }

        /// <summary>A UI text under parent.</summary>
        public static Text Label(GameObject parent, string name, string text = "")
        {
            GameObject go = Child(parent, name);
            go.AddComponent<RectTransform>();
            Text label = go.AddComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>A UI button under parent that calls onClick; the host's press command clicks it by name.</summary>
        public static Button Button(GameObject parent, string name, UnityAction onClick)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<RectTransform>();
            Button button = go.AddComponent<Button>();
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        /// <summary>A 3D button under parent: a box collider that Button3DManager's taps hit.</summary>
        public static Button3DEmpty Button3D(GameObject parent, string name, UnityAction onClick)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<BoxCollider>();
            Button3DEmpty button = go.AddComponent<Button3DEmpty>();
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        /// <summary>AudioController with a source for each of its source fields, blank clips in its clip arrays, and its named sounds.</summary>
        public static GameObject audioController
        {
            get
            {
                return Make("Audio Controller", root =>
                {
                    var controller = root.AddComponent<AudioController>();
                    foreach (FieldInfo source in typeof(AudioController).GetFields())
                        if (source.FieldType == typeof(AudioSource))
                            source.SetValue(controller, Child(root, source.Name).AddComponent<AudioSource>());
                        else if (source.FieldType == typeof(AudioClip[]))  // five blank clips: the death sounds use index 4
                            source.SetValue(controller, new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });
                    controller.sounds = new[]
                    {
                        new Sound { name = "MusicTitle", soundType = SoundType.Music, loop = true },
                        new Sound { name = "MusicGameplay", soundType = SoundType.Music, loop = true },
                        new Sound { name = "MusicDynamic", soundType = SoundType.Music, loop = true },
                    };
                });
            }
        }

        /// <summary>The scene's TransitionController with its logo canvas, whose "show" clip ends the transition.</summary>
        public static GameObject transitionController
        {
            get
            {
                return Make("Transition Controller", root =>
                {
                    root.AddComponent<TransitionController>().transitionCanvas = logoTransitionCanvas;
                });
            }
        }

        /// <summary>The logo canvas: "show" covers the screen, "hide" uncovers it.</summary>
        public static GameObject logoTransitionCanvas
        {
            get
            {
                return Make("Logo Transition Canvas", root =>
                {
                    root.AddComponent<Canvas>();
                    root.AddComponent<CanvasLogoTransition>().animatorComponent = root.AddComponent<Animator>();
                    root.AddComponent<SimpleCanvasTransition>();
                    Engine.AttachAnimationEvent(root, "show", "OnFadedIn");
                    Engine.AttachAnimationEvent(root, "show", "OnFinished");
                    Engine.AttachAnimationEvent(root, "hide", "OnFadedOut");
                });
            }
        }
    }
}
