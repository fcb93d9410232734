// The scenes the game loads by name, built in code in build order, with the objects, components
// and inspector values their scripts use.
namespace Host
{
    using System.Collections.Generic;
    using CylaLin.Containers;
    using UnityEngine;

    public static class GameScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("First", First);
            Engine.RegisterScene("Title Adventure scene", () => { });
            Engine.RegisterScene("_monoScene_random", () => { });
        }

        /// <summary>The first scene: the game's scenario with the sets it instantiates.</summary>
        static void First()
        {
            GameScenario scenario = new GameObject("GameScenario").AddComponent<GameScenario>();
            scenario.isArcadeEnabled = ScriptableObject.CreateInstance<BoolParameter>();
            InstantiationSet set = ScriptableObject.CreateInstance<InstantiationSet>();
            set.objects.Add(new CylaLin.Containers.Internal.InstantiatedObject { name = "Audio", gameObject = Prefabs.AudioController });
            scenario.instantiationSets = new List<InstantiationSet> { set };
        }
    }
}
