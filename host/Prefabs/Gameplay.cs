// The prefabs of an adventure level: what GameplayInstantiator receives and instantiates on each
// load, the Modules prefab, the chicken's avatar with its egg ability, and the shared assets
// (events and parameters) that several scripts hold in common.
namespace Host
{
    using System.Collections.Generic;
    using System.Reflection;
    using CylaLin;
    using CylaLin.GameEvents;
    using EverydayCollecting;
    using UnityEngine;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        static readonly Dictionary<string, ScriptableObject> assets = new Dictionary<string, ScriptableObject>();
        static GameObject assetsWorld;

        /// <summary>The shared asset of that name (a GameEvent, a parameter), one per world.</summary>
        public static T Asset<T>(string name) where T : ScriptableObject
        {
            if (assetsWorld == null)
            {
                assets.Clear();
                assetsWorld = Engine.Prefab("Shared Assets");
            }
            if (!assets.TryGetValue(name, out ScriptableObject asset)) assets[name] = asset = ScriptableObject.CreateInstance<T>();
            return (T)asset;
        }

        static BoolParameter Flag(string name, bool value)
        {
            BoolParameter flag = Asset<BoolParameter>(name);
            flag.value = value;
            return flag;
        }

        /// <summary>Gives each field of type T of target a child of the field's name carrying a new T.</summary>
        static void Parts<T>(Component target) where T : Component
        {
            foreach (FieldInfo field in target.GetType().GetFields())
                if (field.FieldType == typeof(T)) field.SetValue(target, Child(target.gameObject, field.Name).AddComponent<T>());
        }

        /// <summary>An animator on root whose clips call the given methods: clip, method, clip, method…</summary>
        static Animator Animated(GameObject root, params string[] clipMethods)
        {
            for (int i = 0; i < clipMethods.Length; i += 2) Engine.AttachAnimationEvent(root, clipMethods[i], clipMethods[i + 1]);
            return root.AddComponent<Animator>();
        }

        /// <summary>Modules with every prefab field filled by name from Prefabs.</summary>
        public static GameObject modules => Make("Modules", root => Fill(root.AddComponent<Modules>()));

        public static GameObject procedures => Make("Procedures", root =>
        {
            Procedures procedures = root.AddComponent<Procedures>();
            procedures.editorAlwaysSlomoAvailable = Asset<BoolParameter>("editorAlwaysSlomoAvailable");
            procedures.onLevelComplete = Asset<GameEvent>("onLevelComplete");
        });

        public static GameObject handles => Make("Handles", root =>
        {
            Handles handles = root.AddComponent<Handles>();
            handles.isCoinSlomoEnabled = Flag("isCoinSlomoEnabled", true);
            handles.isDeathSlomoEnabled = Flag("isDeathSlomoEnabled", true);
        });

        public static GameObject particles => Make("Particles", root => Parts<ParticleSystem>(root.AddComponent<Particles>()));

        public static GameObject gameplayData => Make("Gameplay Data", root => root.AddComponent<GameplayData>());

        public static GameObject sceneController => Make("Scene Controller", root => root.AddComponent<EndlessSceneController>());

        public static GameObject colorSwitcher => Make("Color Switcher", root => root.AddComponent<ColorSwither>());

        public static GameObject qualityController => Make("Quality Controller", root => root.AddComponent<QualityController>());

        public static GameObject mobileUserControl => Make("Mobile User Control", root => root.AddComponent<MobileUserInput>());

        public static GameObject standaloneUserControl => Make("Standalone User Control", root => root.AddComponent<StandaloneUserInput>());

        /// <summary>The HUD canvas and its anchor points.</summary>
        public static GameObject HudCanvas => Make("HUD Canvas", root =>
        {
            root.AddComponent<RectTransform>();
            root.AddComponent<Canvas>();
            GameplayHUDCanvas hud = root.AddComponent<GameplayHUDCanvas>();
            foreach (FieldInfo point in typeof(GameplayHUDCanvas).GetFields())
                if (point.FieldType == typeof(Transform))
                {
                    GameObject anchor = Child(root, point.Name);
                    point.SetValue(hud, anchor.AddComponent<RectTransform>());
                }
        });

        /// <summary>The coins counter of the HUD, with the eggs label beside it.</summary>
        public static GameObject coinsUIObject => Make("Coins UI", root =>
        {
            root.AddComponent<RectTransform>();
            CoinsUIGameplay coins = root.AddComponent<CoinsUIGameplay>();
            coins.animatorComponent = root.AddComponent<Animator>();
            coins.coinsText = Label(root, "Coins", "0");
            Listen(root, Asset<GameEvent>("onCoinsChanged"), coins.SilentUpdate);
            GameObject eggs = Child(root, "Eggs");
            eggs.AddComponent<EggsUILabel>().label = eggs.AddComponent<TextMesh>();
        });

        public static GameObject scoresUIObject => Make("Scores UI", root =>
        {
            ScoresUI scores = root.AddComponent<ScoresUI>();
            scores.textComponent = Child(root, "Score").AddComponent<TextMesh>();
            scores.textComponent.gameObject.AddComponent<MeshRenderer>();
            scores.shakeAnimationComponent = root.AddComponent<Animation>();
            scores.pivotForScoresSummary = Child(root, "Summary Pivot").transform;
            scores.ScoreSummary = scoreSummary;
        });

        /// <summary>The in-game menu button at the HUD's top left: it pauses and opens the gameplay menu.</summary>
        public static GameObject gameplayMenuButton => Make("Gameplay Menu Button", root =>
        {
            root.AddComponent<RectTransform>();
            GameplayMenuButton menuButton = root.AddComponent<GameplayMenuButton>();
            Button(root, "Menu", menuButton.OnMenuButton);
        });

        /// <summary>The pause button, also paused by Escape (Android's back key): it opens the navigation
        /// popup. It is placed per screen shape at the top right of the gameplay camera's first view
        /// (half width 2.8125, half height 2.8125 * H / W for a W x H ratio).</summary>
        public static GameObject pauseButtonObject => Make("Pause Button", root =>
        {
            PositionDependAspect place = root.AddComponent<PositionDependAspect>();
            foreach (FieldInfo field in typeof(PositionDependAspect).GetFields())
            {
                if (field.FieldType != typeof(Vector3)) continue;
                string[] ratio = field.Name.Substring("ratio_".Length).Split('x');
                field.SetValue(place, new Vector3(2.3f, 2.8125f * int.Parse(ratio[1]) / int.Parse(ratio[0]) - 0.5f, 0f));
            }
            PauseButton pause = root.AddComponent<PauseButton>();
            pause.buttonComponent = Button3D(root, "Pause", pause.Pause);
            pause.navigationCanvasPrefab = navigationCanvasPrefab;
        });

        /// <summary>The "tap to play" hint, hidden by the first tap.</summary>
        public static GameObject tapAdviceObject => Make("Tap Advice", root =>
        {
            TapAdvice advice = root.AddComponent<TapAdvice>();
            root.AddComponent<OnPlayerTap>().onBottomTap.AddListener(advice.Hide);
        });

        /// <summary>The circle shown on a spin slowdown; its clip ends by hiding it.</summary>
        public static GameObject characterSlowdownCircle => Make("Character Slowdown Circle", root =>
        {
            Animated(root, Engine.DefaultState, "OnAnimationFinished");
            root.AddComponent<CharacterSlowdownAnimation>();
        });

        public static GameObject transparentFoggyGradient => Make("Transparent Foggy Gradient", root => root.AddComponent<RectTransform>());

        public static GameObject everydayCollectingChallenge => Make("Everyday Collecting Challenge", root => root.AddComponent<CollectingChallenge>());

        /// <summary>The level's progress toward the finish, with the level's number.</summary>
        public static GameObject levelProgressionBar => Make("Level Progression Bar", root =>
        {
            root.AddComponent<RectTransform>();
            LevelProgressionBar bar = root.AddComponent<LevelProgressionBar>();
            bar.progressionImage = Child(root, "Progress").AddComponent<Image>();
            bar.progressionValue = Asset<FloatParameter>("levelProgress");
            bar.levelNumberLabel = Label(root, "Level Number");
        });

        /// <summary>The default chicken: faces, head, skin and the fragments it breaks into; it drops eggs.</summary>
        public static GameObject defaultAvatar => Make("Chicken Avatar", AvatarBody);

        /// <summary>A chicken's body in play: faces, a head, the parts it breaks into and its egg ability;
        /// its shadows by the quality level.</summary>
        public static void AvatarBody(GameObject root)
        {
            RagdollCharacterAvatar avatar = root.AddComponent<RagdollCharacterAvatar>();
            avatar.defaultFace = Child(root, "Default Face").AddComponent<MeshRenderer>();
            avatar.actionFace = Child(root, "Action Face").AddComponent<MeshRenderer>();
            GameObject head = Child(root, "Head");
            avatar.headOfAvatar = head.transform;
            // A free body that the avatar's torque turns; no joint holds it to the body here, so it
            // has no gravity of its own and goes where the body goes.
            avatar.headRigidBody = head.AddComponent<Rigidbody>();
            avatar.headRigidBody.useGravity = false;
            GameObject skin = Child(root, "Skin");
            skin.AddComponent<MeshRenderer>();
            avatar.skinObjects = new[] { skin };
            AvatarOptimizer optimizer = root.AddComponent<AvatarOptimizer>();
            optimizer.avatarElements = new[] { avatar.defaultFace, avatar.actionFace, skin.GetComponent<MeshRenderer>() };
            optimizer.shadowBox = Child(root, "Shadow Box");
            avatar.breakingBodyFragments = new Rigidbody[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject fragment = Child(root, "Fragment " + i);
                fragment.AddComponent<MeshRenderer>().enabled = false;
                avatar.breakingBodyFragments[i] = fragment.AddComponent<Rigidbody>();
                avatar.breakingBodyFragments[i].isKinematic = true;
                fragment.SetActive(false);
            }
            root.AddComponent<Abilities_Egg>().eggPrefab = eggPrefab;
        }

        /// <summary>The egg the chicken drops, with the shell halves and the liquid it cracks into.</summary>
        public static GameObject eggPrefab => Make("Falling Egg", root =>
        {
            FallingEgg egg = root.AddComponent<FallingEgg>();
            root.AddComponent<EggOptimizer>();
            egg.rb = root.AddComponent<Rigidbody>();
            root.AddComponent<BoxCollider>();
            egg.eggRenderer = root.AddComponent<MeshRenderer>();
            egg.eggCrack1 = Make("Egg Crack 1", part => { part.AddComponent<MeshRenderer>(); part.AddComponent<Rigidbody>(); }).GetComponent<Rigidbody>();
            egg.eggCrack2 = Make("Egg Crack 2", part => { part.AddComponent<MeshRenderer>(); part.AddComponent<Rigidbody>(); }).GetComponent<Rigidbody>();
            egg.eggLiquid = Make("Egg Liquid", part => part.AddComponent<MeshRenderer>());
        });
    }
}
