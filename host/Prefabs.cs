// The prefabs that scripts receive in public fields, built in code once per world; art is left
// blank. Each prefab is a property named after the inspector field that receives it, so a script's
// prefab fields can be filled by name (Fill).
namespace Host
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using UnityEngine;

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

        /// <summary>AudioController with a source for each of its source fields and its named sounds.</summary>
        public static GameObject AudioController
        {
            get
            {
                return Make("Audio Controller", root =>
                {
                    var controller = root.AddComponent<global::AudioController>();
                    foreach (FieldInfo source in typeof(global::AudioController).GetFields())
                        if (source.FieldType == typeof(AudioSource))
                            source.SetValue(controller, Child(root, source.Name).AddComponent<AudioSource>());
                    controller.sounds = new[]
                    {
                        new Sound { name = "MusicTitle", soundType = SoundType.Music, loop = true },
                        new Sound { name = "MusicGameplay", soundType = SoundType.Music, loop = true },
                        new Sound { name = "MusicDynamic", soundType = SoundType.Music, loop = true },
                    };
                });
            }
        }
    }
}
