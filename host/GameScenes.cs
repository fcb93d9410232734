// The scenes the game loads by name, built in code in build order, with the objects, components
// and inspector values their scripts use. Each part of the game builds its scenes in Scenes/.
namespace Host
{
    using System.Collections.Generic;
    using CylaLin.Containers;
    using UnityEngine;

    public static partial class GameScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("First", First);
            // Levels: the title scene is the first level's; every adventure level; its debrief.
            LevelSummary[] levels = CylaLin.LevelsSequence.GetPassableLevelsSequence();
            Engine.RegisterScene("Title Adventure scene", () => Level(levels[0].sceneName));
            foreach (LevelSummary level in levels) Engine.RegisterScene(level.sceneName, () => Level(level.sceneName));
            Engine.RegisterScene("Debrief_Passable_Fullscreen", DebriefPassableFullscreen);
            // Arcade
            Engine.RegisterScene("_monoScene_random", Arcade);
            // LevelStores
            Engine.RegisterScene("PassableLevelsStore", () => LevelsStore(LevelsType.Chicken));
            Engine.RegisterScene("HardcoreLevelsStore", () => LevelsStore(LevelsType.Hardcore));
            Engine.RegisterScene("ArcadeLevelsStore", () => LevelsStore(LevelsType.Arcade));
            // Stores
            Engine.RegisterScene("ItemsStore", ItemsStoreScene);
            Engine.RegisterScene("CharactersStore", SlidingCharactersStoreScene);
            Engine.RegisterScene("Coins Store", CoinsStoreScene);
            Engine.RegisterScene("GambleMachine", GambleMachineScene);
            Engine.RegisterScene("Gift", GiftScene);
            // Tools
            Engine.RegisterScene("Tutorial Screen", TutorialScreen);
            Engine.RegisterScene("CalmPhoneTutorial", CalmPhoneTutorial);
            // Debug harnesses: R reloads the first four; editor tools.
            Engine.RegisterScene("Basic", () => new GameObject("Reloader").AddComponent<BasicSceneController>());
            Engine.RegisterScene("Restarter", () => new GameObject("Reloader").AddComponent<DebugRestarter>());
            Engine.RegisterScene("Reset", () => new GameObject("Reloader").AddComponent<ResetScene>());
            Engine.RegisterScene("Generator", () => new GameObject("Reloader").AddComponent<EventGenerator>());
            Engine.RegisterScene("Harness", Harness);
            Engine.RegisterScene("Level Editor", LevelEditor);
            Engine.RegisterScene("ProBuilder", ProBuilder);
            // GameMode: the main menu where Home leads.
            Engine.RegisterScene("GameMode scene", GameModeScene);
            // Title: the intro, which no scene switch reaches (SceneLoader maps Scenes.Intro to no name).
            Engine.RegisterScene("Intro", Intro);
            // Ads: the ad parts no other scene places; the promo SDK's consent and promotion screen.
            Engine.RegisterScene("Ads", Ads);
            Engine.RegisterScene("Promo", Promo);
        }

        /// <summary>The first scene: the game's scenario with the sets it instantiates.</summary>
        static void First()
        {
            GameScenario scenario = new GameObject("GameScenario").AddComponent<GameScenario>();
            scenario.isArcadeEnabled = Prefabs.Asset<BoolParameter>("isArcadeEnabled");
            InstantiationSet set = ScriptableObject.CreateInstance<InstantiationSet>();
            // Modules awake first: MonoInitializator spawns the managers through it.
            set.objects.Add(new CylaLin.Containers.Internal.InstantiatedObject { name = "Modules", gameObject = Prefabs.modules });
            set.objects.Add(new CylaLin.Containers.Internal.InstantiatedObject { name = "MonoInitializator", gameObject = Prefabs.monoInitializator });
            set.objects.Add(new CylaLin.Containers.Internal.InstantiatedObject { name = "Audio", gameObject = Prefabs.audioController });
            scenario.instantiationSets = new List<InstantiationSet> { set };
            AdsServices();
        }

        /// <summary>The scene's main camera, orthographic, looking along +z from z = -10.</summary>
        public static Camera MainCamera()
        {
            GameObject go = new GameObject("Main Camera");
            go.tag = "MainCamera";
            go.transform.position = new Vector3(0f, 0f, -10f);
            Camera camera = go.AddComponent<Camera>();
            camera.orthographic = true;
            return camera;
        }
    }
}
