// The prefabs that scripts receive in public fields, built once in code; art is left blank.
namespace Host
{
    using System.Reflection;
    using UnityEngine;

    public static class Prefabs
    {
        static GameObject audio;

        /// <summary>AudioController with a source for each of its source fields and its named sounds.</summary>
        public static GameObject Audio
        {
            get
            {
                if (audio != null) return audio;
                return audio = Engine.Prefab("Audio Controller", root =>
                {
                    AudioController controller = root.AddComponent<AudioController>();
                    foreach (FieldInfo source in typeof(AudioController).GetFields())
                        if (source.FieldType == typeof(AudioSource))
                            source.SetValue(controller, Child(root, source.Name).AddComponent<AudioSource>());
                    controller.sounds = new[]
                    {
                        new Sound { name = "MusicTitle", soundType = SoundType.Music, loop = true },
                        new Sound { name = "MusicGameplay", soundType = SoundType.Music, loop = true },
                        new Sound { name = "MusicDynamic", soundType = SoundType.Music, loop = true },
                        new Sound { name = "GameplayAmbient", soundType = SoundType.SFX, loop = true },
                    };
                });
            }
        }

        static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }
    }
}
