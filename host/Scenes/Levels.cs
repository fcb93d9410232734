// The adventure levels, all 95 built by one builder (the title scene is the first level's), and the
// debrief shown after a finish.
namespace Host
{
    using CylaLin.Containers;
    using CylaLin.GameEvents;
    using UnityEngine;

    public static partial class GameScenes
    {
        /// <summary>
        /// An adventure level: the game-wide objects a level relies on (dropped again by their
        /// singletons when the game already has them), the camera, the chicken and its launcher, the
        /// track (ground, coins, a trampoline, a saw, a spiked wall, a bomb, a pit and the finish),
        /// the light, and last the GameplayInstantiator that builds the round around them.
        /// </summary>
        public static void Level(string levelName)
        {
            Object.Instantiate(Prefabs.modules);
            new GameObject("Eggs Storage").AddComponent<EggsStorage>();

            GameObject character = Character(new Vector3(0f, 1f, 0f));
            CameraRig(character.transform);
            CharacterLauncherSimple launcher = new GameObject("Character Launcher").AddComponent<CharacterLauncherSimple>();
            launcher.launchingForce = Prefabs.Asset<Vector3Parameter>("launchingForce");
            launcher.launchingTorque = Prefabs.Asset<Vector3Parameter>("launchingTorque");
            launcher.onPlayerFirstJump = Prefabs.Asset<GameEvent>("onPlayerFirstJump");

            GameObject track = new GameObject(levelName);
            GameObject ground = Body(track, "Ground", 0, new Vector3(40f, -0.5f, 0f));
            ground.GetComponent<BoxCollider>().size = new Vector3(120f, 1f, 1f);
            track.AddComponent<LevelMeshOptimizer>().meshRenders = new[] { ground.AddComponent<MeshRenderer>() };
            for (int i = 1; i <= 3; i++) Coin(track, "Coin" + i, new Vector3(6f * i, 2f, 0f));
            Trampoline trampoline = Body(track, "Trampoline", 18, new Vector3(22f, 0.2f, 0f)).AddComponent<Trampoline>();
            trampoline.animation = trampoline.gameObject.AddComponent<Animation>();
            trampoline.verticalAcceleration = 2500f;
            trampoline.angularAcceleration = -300f;
            Saw saw = Body(track, "Saw", 17, new Vector3(28f, 1f, 0f)).AddComponent<Saw>();
            saw.angularVelocity = new Vector3(0f, 0f, -360f);
            saw.meshTransform = Prefabs.Child(saw.gameObject, "Blade").transform;
            Body(track, "Spikes", 17, new Vector3(32f, 0.5f, 0f));
            Bomb(track, new Vector3(36f, 0.5f, 0f));
            Body(track, "Pit", 16, new Vector3(40f, -10f, 0f), true).AddComponent<PitTrigger>();
            Finish(track, new Vector3(50f, 1f, 0f));
            new GameObject("Passable Parameters").AddComponent<PassableParametersObject>().amountOfCoins = 3;
            Sun();

            Object.Instantiate(Prefabs.pauseButtonObject);
            new GameObject("Buttons Manager").AddComponent<Button3DManager>();
            GameplayInstantiator instantiator = new GameObject("Gameplay Instantiator").AddComponent<GameplayInstantiator>();
            Prefabs.Fill(instantiator);
            instantiator.firstLoadSet = ScriptableObject.CreateInstance<InstantiationSet>();
            instantiator.analytics = ScriptableObject.CreateInstance<InstantiationSet>();
            instantiator.onLevelStart = Prefabs.Asset<GameEvent>("onLevelStart");
        }

        /// <summary>
        /// The debrief after a finish: stars, the coins flying to the coins label, the level's
        /// number, and the buttons Next, Replay, Heroes, Levels, Home and Back.
        /// </summary>
        public static void DebriefPassableFullscreen()
        {
            MainCamera();
            Object.Instantiate(Prefabs.transitionController);
            GameObject coins = new GameObject("Coins Label");
            DebriefingCoinsLabel coinsLabel = coins.AddComponent<DebriefingCoinsLabel>();
            coinsLabel.coinsLabel = coins.AddComponent<TextMesh>();
            Prefabs.Button(coins, "Coins", coinsLabel.OnCoinsButton);

            GameObject root = new GameObject("Debrief");
            root.AddComponent<Canvas>();
            DebriefPassableFullscreen debrief = root.AddComponent<DebriefPassableFullscreen>();
            debrief.canvasCoinsSpawner = Prefabs.Child(root, "Coins Spawner").AddComponent<CanvasTravelingObjectSpawner>();
            debrief.canvasCoinsSpawner.travelingObject = Engine.Prefab("Traveling Coin", coin => coin.AddComponent<RectTransform>());
            debrief.canvasCoinsSpawner.endPoint = coins.transform;
            debrief.starOne = Prefabs.Child(root, "Star 1");
            debrief.starTwo = Prefabs.Child(root, "Star 2");
            debrief.starThree = Prefabs.Child(root, "Star 3");
            foreach (GameObject star in new[] { debrief.starOne, debrief.starTwo, debrief.starThree }) star.SetActive(false);
            debrief.starParticles = Prefabs.Child(root, "Star Particles").AddComponent<ParticleSystem>();
            debrief.labelOflevelNumber = Prefabs.Label(root, "Level Number");
            debrief.buttons = Prefabs.Child(root, "Buttons");
            Prefabs.Button(debrief.buttons, "Next", debrief.OnNext);
            Prefabs.Button(debrief.buttons, "Replay", debrief.OnReplay);
            Prefabs.Button(debrief.buttons, "Heroes", debrief.OnHeroes);
            Prefabs.Button(debrief.buttons, "Levels", debrief.OnLevels);
            Prefabs.Button(debrief.buttons, "Home", debrief.OnHome);
            debrief.backButton = Prefabs.Button(root, "Back", debrief.OnBackButton).gameObject;
            debrief.rewardedVideoButton = Prefabs.Child(root, "Rewarded Video Button");
            CylaLin.Components.ConstantVerticalScale scale = root.AddComponent<CylaLin.Components.ConstantVerticalScale>();
            scale.rectTransform = Prefabs.Child(debrief.buttons, "myvideoPanel").AddComponent<RectTransform>();
            Prefabs.Button(scale.rectTransform.gameObject, "RewardedVideoButton", scale.OnClickADFunc);
            debrief.prefabOfRateUsPopup = Prefabs.rateApp;
            debrief.onPassableDebriefShown = Prefabs.Asset<GameEvent>("onPassableDebriefShown");
            debrief.isArcadeEnabled = Prefabs.Asset<BoolParameter>("isArcadeEnabled");
        }

        /// <summary>
        /// The chicken, named "Character" as PitTrigger looks for it, on layer 8 as KillingBomb
        /// wants: a kinematic body until launched, a solid collider for contacts, a trigger
        /// collider, and the transform its parkour animation turns, which carries the avatar.
        /// </summary>
        public static GameObject Character(Vector3 position)
        {
            GameObject go = new GameObject("Character") { layer = 8 };
            go.transform.position = position;
            go.AddComponent<MeshRenderer>();
            Rigidbody body = go.AddComponent<Rigidbody>();
            body.mass = 5f;
            body.isKinematic = true;
            go.AddComponent<BoxCollider>();
            BoxCollider trigger = go.AddComponent<BoxCollider>();
            trigger.isTrigger = true;
            GameObject parkour = Prefabs.Child(go, "Parkour");
            PlayableCharacter character = go.AddComponent<PlayableCharacter>();
            character.rigidBodyComponent = body;
            character.triggerCollider = trigger;
            character.parkourAnimation = parkour.AddComponent<Animation>();
            character.parkourTransform = parkour.transform;
            character.defaultAvatar = Prefabs.defaultAvatar.GetComponent<RagdollCharacterAvatar>();
            character.eventOnPlayerDie = Prefabs.Asset<GameEvent>("eventOnPlayerDie");
            character.eventOnPlayerJump = Prefabs.Asset<GameEvent>("eventOnPlayerJump");
            character.eventOnPlayerSlowdown = Prefabs.Asset<GameEvent>("eventOnPlayerSlowdown");
            // The chicken's own sounds on its own source, answering its jumps and the level's completion.
            SoundComponent sound = go.AddComponent<SoundComponent>();
            sound.source = go.AddComponent<AudioSource>();
            sound.jump = new AudioClip { name = "jump" };
            sound.landing = new AudioClip { name = "landing" };
            sound.finish = new AudioClip { name = "finish" };
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("eventOnPlayerJump"), sound.PlayJump);
            Prefabs.Listen(go, Prefabs.Asset<GameEvent>("onLevelComplete"), sound.PlayFinish);
            return go;
        }

        /// <summary>"CameraTransform" following the target, as the character's death looks for it,
        /// with the main camera, which keeps the track's width on any screen (size 5 on the default
        /// one), and its shakes.</summary>
        public static void CameraRig(Transform target)
        {
            GameObject rig = new GameObject("CameraTransform");
            rig.AddComponent<FollowToObject>().targetObj = target;
            rig.GetComponent<FollowToObject>().speed = 5f;
            Camera camera = MainCamera();
            camera.transform.SetParent(rig.transform);
            AspectRatioCameraSize size = camera.gameObject.AddComponent<AspectRatioCameraSize>();
            size.cam = camera;
            size.autoStart = true;
            size.desiredSize = 2.8125f;
            camera.gameObject.AddComponent<CameraControl>().shakingAnimation = camera.gameObject.AddComponent<Animation>();
        }

        /// <summary>The scene's directional light.</summary>
        static void Sun()
        {
            GameObject sun = new GameObject("Directional Light");
            sun.AddComponent<LightOptimizer>().lightComponent = sun.AddComponent<Light>();
        }

        /// <summary>A box on the track; solid unless trigger.</summary>
        static GameObject Body(GameObject track, string name, int layer, Vector3 position, bool trigger = false)
        {
            GameObject go = Prefabs.Child(track, name);
            go.layer = layer;
            go.transform.position = position;
            go.AddComponent<BoxCollider>().isTrigger = trigger;
            return go;
        }

        /// <summary>A coin on layer 14: its trigger collider on the coin, its mesh on a child that goes when taken,
        /// its material by the quality level.</summary>
        static void Coin(GameObject track, string name, Vector3 position)
        {
            GameObject go = Body(track, name, 14, position, true);
            CollectableCoin coin = go.AddComponent<CollectableCoin>();
            coin.coinCollider = go.GetComponent<BoxCollider>();
            coin.objToDestroy = Prefabs.Child(go, "Coin Mesh");
            CoinOptimizer optimizer = go.AddComponent<CoinOptimizer>();
            optimizer.coin = coin.objToDestroy.AddComponent<MeshRenderer>();
            optimizer.materialHigh = new Material { name = "Coin High" };
            optimizer.materialLow = new Material { name = "Coin Low" };
            coin.animationComponent = go.AddComponent<Animation>();
        }

        /// <summary>A bomb that the chicken's touch lights; it explodes half a second later.</summary>
        static void Bomb(GameObject track, Vector3 position)
        {
            GameObject go = Body(track, "Bomb", 0, position);
            KillingBomb bomb = go.AddComponent<KillingBomb>();
            bomb.bombCollider = go.GetComponent<BoxCollider>();
            bomb.damageRange = 3f;
            bomb.detonationTimer = 0.5f;
            bomb.bombGraphics = Prefabs.Child(go, "Bomb Graphics");
            bomb.objectOfIdleLighter = Prefabs.Child(go, "Idle Lighter");
            bomb.objectOfLighter = Prefabs.Child(go, "Lighter");
            bomb.objectOfLighter.SetActive(false);
            bomb.spriteOfDecal = Prefabs.Child(go, "Decal");
            bomb.spriteOfDecal.SetActive(false);
            bomb.audioSource = Prefabs.Child(go, "Bomb Audio").AddComponent<AudioSource>();
            bomb.clipCharging = new AudioClip { name = "charging" };
            bomb.clipExplosion = new AudioClip { name = "explosion" };
            bomb.clipDeadlyExplosion = new[] { new AudioClip { name = "deadly explosion" } };
        }

        /// <summary>The finish on layer 16 (a trigger the chicken passes through), with its confetti.</summary>
        static void Finish(GameObject track, Vector3 position)
        {
            GameObject go = Body(track, "Finish", 16, position, true);
            FinishTrigger finish = go.AddComponent<FinishTrigger>();
            finish.pointOfParticles1 = Prefabs.Child(go, "Confetti Point 1").transform;
            finish.pointOfParticles2 = Prefabs.Child(go, "Confetti Point 2").transform;
            finish.confettiParticles = Prefabs.Child(go, "Confetti").AddComponent<ParticleSystem>();
        }
    }
}
