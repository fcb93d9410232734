// The arcade: "_monoScene_random", the endless run over random patterns that the arcade build
// boots into, with the experience that sets their difficulty and the hills that grow ahead.
namespace Host
{
    using System.Collections.Generic;
    using System.Linq;
    using CylaLin;
    using CylaLin.Containers;
    using CylaLin.GameEvents;
    using CylaLin.GameEvents.Internal;
    using EverydayCollecting;
    using PatternDecorator;
    using ProceduralBackgrounds;
    using UnityEngine;

    public static partial class GameScenes
    {
        /// <summary>
        /// "_monoScene_random": Modules and MonoInitializator first (dropped again when the game
        /// has them), the chicken with its camera and launcher, the player's experience, the
        /// procedural hills, the sky, the ground loop, three patterns with their difficulty sets,
        /// RandomPatterns, the pause button, the learning area, and last the GameplayInstantiator, in
        /// Endless mode as there is no finish.
        /// </summary>
        public static void Arcade()
        {
            Object.Instantiate(Prefabs.modules);
            new GameObject("Mono Initializator").AddComponent<MonoInitializator>();
            new GameObject("Eggs Storage").AddComponent<EggsStorage>();

            GameObject character = Character(new Vector3(0f, 1f, 0f));
            CameraRig(character.transform);
            CharacterLauncherSimple launcher = new GameObject("Character Launcher").AddComponent<CharacterLauncherSimple>();
            launcher.launchingForce = Prefabs.Asset<Vector3Parameter>("launchingForce");
            launcher.launchingForce.value = new Vector3(700f, 2000f, 0f);
            launcher.launchingTorque = Prefabs.Asset<Vector3Parameter>("launchingTorque");
            launcher.launchingTorque.value = new Vector3(0f, 0f, -600f);
            launcher.onPlayerFirstJump = Prefabs.Asset<GameEvent>("onPlayerFirstJump");

            PlayerExperience experience = new GameObject("Player Experience").AddComponent<PlayerExperience>();
            experience.playerExperience = Prefabs.Asset<IntParameter>("playerExperience");
            experience.onExperienceCached = Prefabs.Asset<GameEvent>("onExperienceCached");
            EventListener listener = experience.gameObject.AddComponent<EventListener>();
            listener.gameEvent = Prefabs.Asset<GameEvent>("eventOnExperienceGet");
            listener.responce.AddListener(experience.OnGettingExperience);

            ProceduralBackgroundSystem hills = new GameObject("Procedural Backgrounds").AddComponent<ProceduralBackgroundSystem>();
            hills.backgrounds = new[] { Hills(hills, "Near Hills", 5f), Hills(hills, "Far Hills", 15f) };
            ProceduralBackgroundController hillsStart = Prefabs.Child(hills.gameObject, "Hills Start").AddComponent<ProceduralBackgroundController>();
            hillsStart.transform.position = new Vector3(10f, -3f, 0f);
            hillsStart.system = hills;
            hillsStart.point = hillsStart.transform;
            hillsStart.buildOnStart = true;
            Sun();

            EndlessBackgroundsSystem sky = new GameObject("Endless Backgrounds").AddComponent<EndlessBackgroundsSystem>();
            Prefabs.Fill(sky);
            sky.cameraTransform = Camera.main.transform;

            PatternLoop loop = new GameObject("Ground Loop").AddComponent<PatternLoop>();
            Prefabs.Fill(loop);
            loop.patternsPivot = loop.transform;
            loop.patternsOffset = new Vector3(40f, 0f, 0f);
            loop.xTriggerOffset = 20f;
            loop.current = Object.Instantiate(loop.prefabOfPattern, loop.transform).GetComponent<EndlessPattern>();

            // Saws are out on the easy patterns, spikes only on the hard ones, which are decorated.
            ArcadePatternDifficulty difficulty = new GameObject("Pattern Difficulty").AddComponent<ArcadePatternDifficulty>();
            difficulty.playerExperience = experience.playerExperience;
            difficulty.isArcadeDecoratorEnabled = Prefabs.Asset<BoolParameter>("isArcadeDecoratorEnabled");
            GameObject[] track = Enumerable.Range(1, 3).Select(n => Pattern(n, difficulty)).ToArray();
            RandomPatterns patterns = new GameObject("Random Patterns").AddComponent<RandomPatterns>();
            patterns.backgroundOffset = new Vector3(0f, -3f, 0f);
            patterns.patterns = track;
            difficulty.normal.showList.AddRange(difficulty.easy.hideList);
            difficulty.hard.showList.AddRange(difficulty.easy.hideList.Concat(difficulty.normal.hideList));

            Object.Instantiate(Prefabs.pauseButtonObject);
            new GameObject("Buttons Manager").AddComponent<Button3DManager>();

            // The learning area at the start: its checkpoint slows time and advises the slowdown tap,
            // which ends the slow motion once the chicken is launched; the learning chicken, hidden
            // under the title, shows after Play.
            GameObject learning = new GameObject("Arcade Learning");
            ArcadeLearningCheckpoint checkpoint = Body(learning, "LearningCheckpoint", 16, new Vector3(8f, 1f, 0f), true).AddComponent<ArcadeLearningCheckpoint>();
            checkpoint.eventOnTriggered = Prefabs.Asset<GameEvent>("onLearningCheckpoint");
            ArcadeSlowdownTutorial tutorial = learning.AddComponent<ArcadeSlowdownTutorial>();
            tutorial.adviceLabel = Prefabs.Label(learning, "Slowdown Advice", "TAP LEFT TO SLOW DOWN").gameObject;
            tutorial.adviceLabel.SetActive(false);
            ArcadeLearningChicken learningChicken = learning.AddComponent<ArcadeLearningChicken>();
            learningChicken.chickenObject = Prefabs.Child(learning, "Learning Chicken");
            Prefabs.Listen(learning, Prefabs.Asset<GameEvent>("onLearningCheckpoint"), tutorial.OnEnter);
            Prefabs.Listen(learning, Prefabs.Asset<GameEvent>("onPlayerFirstJump"), tutorial.OnPlayerFirstJump);
            Prefabs.Listen(learning, Prefabs.Asset<GameEvent>("eventOnPlayerSlowdown"), tutorial.OnPlayerSlowdown);
            Prefabs.Listen(learning, Prefabs.Asset<GameEvent>("onButtonPlay"), learningChicken.ShowChicken);

            GameplayInstantiator instantiator = new GameObject("Gameplay Instantiator").AddComponent<GameplayInstantiator>();
            Prefabs.Fill(instantiator);
            instantiator.firstLoadSet = ScriptableObject.CreateInstance<InstantiationSet>();
            instantiator.analytics = ScriptableObject.CreateInstance<InstantiationSet>();
            instantiator.onLevelStart = Prefabs.Asset<GameEvent>("onLevelStart");
        }

        /// <summary>
        /// A pattern 20 long: a coin, a saw, spikes (hard only), a pit (a deadly trigger on layer 0,
        /// as the arcade's lose path starts from the character's death), three everyday items on
        /// layer 24, and a decorator that picks bombs, more coins or nothing; its background
        /// planes, copied at start, come back with it.
        /// </summary>
        static GameObject Pattern(int n, ArcadePatternDifficulty difficulty)
        {
            GameObject root = new GameObject("Pattern " + n);
            Pattern pattern = root.AddComponent<Pattern>();
            pattern.exitPoint = Prefabs.Child(root, "Exit " + n).transform;
            pattern.exitPoint.position = new Vector3(20f, 0f, 0f);
            GameObject track = Prefabs.Child(root, "Track " + n);
            pattern.endlessPattern = track.AddComponent<EndlessPattern>();
            pattern.endlessPattern.reinitObjects.Add(ArcadeCoin(track, "Coin" + n, new Vector3(4f, 2f, 0f)));
            Saw saw = Body(track, "Saw" + n, 17, new Vector3(12f, 1f, 0f)).AddComponent<Saw>();
            saw.angularVelocity = new Vector3(0f, 0f, -360f);
            saw.meshTransform = Prefabs.Child(saw.gameObject, "Blade").transform;
            GameObject spikes = Body(track, "Spikes" + n, 17, new Vector3(16f, 0.5f, 0f));
            spikes.SetActive(false);
            Body(track, "Pit" + n, 0, new Vector3(18f, -10f, 0f), true);
            difficulty.easy.hideList.Add(saw.gameObject);
            difficulty.normal.hideList.Add(spikes);
            for (int i = 1; i <= 3; i++)
                Body(track, "Item" + n + "." + i, 24, new Vector3(5f * i, 3f, 0f), true).AddComponent<EverydayCollectableItem>();
            Prefabs.Child(track, "Micropattern").AddComponent<Micropattern>();

            Decorator decorator = Prefabs.Child(root, "Decorator").AddComponent<Decorator>();
            decorator.isEnabled = difficulty.isArcadeDecoratorEnabled;
            decorator.decorations = new[] { Decoration(track, "Bombs " + n), Decoration(track, "Coins " + n) };
            Bomb(decorator.decorations[0].gameObject, new Vector3(8f, 0.5f, 0f));
            decorator.decorations[0].reinitObjects.Add(decorator.decorations[0].GetComponentInChildren<KillingBomb>());
            decorator.decorations[1].reinitObjects.Add(ArcadeCoin(decorator.decorations[1].gameObject, "BonusCoin" + n, new Vector3(10f, 4f, 0f)));
            pattern.abstractBehaviours = new AbstractPatternBehaviour[] { decorator };

            PatternBackgrounds backgrounds = root.AddComponent<PatternBackgrounds>();
            backgrounds.middlePlane = Prefabs.Child(root, "Middle Plane " + n);
            backgrounds.farPlane = Prefabs.Child(root, "Far Plane " + n);
            pattern.onReinitialize.AddListener(backgrounds.OnReinitialize);
            return root;
        }

        /// <summary>A coin that sleeps when taken, so the pattern shows it again when reused.</summary>
        static CollectableCoin ArcadeCoin(GameObject track, string name, Vector3 position)
        {
            Coin(track, name, position);
            CollectableCoin coin = track.transform.Find(name).GetComponent<CollectableCoin>();
            coin.sleepForReinit = true;
            return coin;
        }

        static Decoration Decoration(GameObject track, string name)
        {
            return Prefabs.Child(track, name).AddComponent<Decoration>();
        }

        /// <summary>A strip of hills from the points the patterns add, 6 segments at most, its
        /// material set by the quality level.</summary>
        static ProceduralBackground Hills(ProceduralBackgroundSystem system, string name, float depth)
        {
            GameObject go = Prefabs.Child(system.gameObject, name);
            go.transform.position = new Vector3(0f, 0f, depth);
            PointsSequence hill = ScriptableObject.CreateInstance<PointsSequence>();
            hill.points = new List<Vector3> { Vector3.zero, new Vector3(0.5f, 0.15f, 0f), new Vector3(1f, 0f, 0f) };
            QualityMaterials(go);
            ProceduralBackground background = go.AddComponent<ProceduralBackground>();
            background.settings = new ProceduralBackgroundSettings { maxSegments = 6, spacing = 4f, spacingVariation = 0.3f, verticalVariation = 1f, patterns = new[] { hill } };
            return background;
        }

        /// <summary>A mesh whose material (named "Hills LEVEL") follows the quality level, with no shadows.</summary>
        static void QualityMaterials(GameObject go)
        {
            var optimizer = go.AddComponent<MaterialAndShadowsOptimizer>();
            optimizer.meshRenderer = new[] { go.AddComponent<MeshRenderer>() };
            optimizer.fastest = Preset("Fastest");
            optimizer.fast = Preset("Fast");
            optimizer.simple = Preset("Simple");
            optimizer.good = Preset("Good");
            optimizer.beautiful = Preset("Beautiful");
            optimizer.fantastic = Preset("Fantastic");
        }

        static RendererQualityLevel Preset(string name)
        {
            return new RendererQualityLevel { material = new Material { name = "Hills " + name } };
        }
    }
}
