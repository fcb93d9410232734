// The tutorial scenes that SceneLoader maps by name: the tap tutorial and the calm phone tutorial,
// with the objects, inspector values and animation events their scripts use. Then the scenes of
// the debug harnesses and editor tools, which no game scene loads: the host's load command does.
namespace Host
{
    using CylaLin.GameEvents;
    using ProBuilder2.Common;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public static partial class GameScenes
    {
        /// <summary>"Tutorial Screen": a tap below the top fifth of the screen makes the hand punch;
        /// the end of its "punch" clip opens the calm phone tutorial.</summary>
        static void TutorialScreen()
        {
            MainCamera();
            GameObject hand = new GameObject("Hand");
            HandAnimated animated = hand.AddComponent<HandAnimated>();
            animated.animatorComponent = hand.AddComponent<Animator>();
            hand.AddComponent<LoadSpecificScene>().sceneName = "CalmPhoneTutorial";
            hand.AddComponent<OnPlayerTap>().onBottomTap.AddListener(animated.Punch);
            Engine.AttachAnimationEvent(hand, "punch", "LoadScene");
        }

        /// <summary>"CalmPhoneTutorial": the question clip plays on load; its fade-out makes the phone
        /// fail (the hand punches it) and its timeout shows Next. Next plays the answer, whose timeout
        /// shows Next again; the second Next goes on to the level of the summary.</summary>
        static void CalmPhoneTutorial()
        {
            MainCamera();
            Object.Instantiate(Prefabs.transitionController);
            GameObject canvas = new GameObject("Tutorial Canvas");
            canvas.AddComponent<Canvas>();
            PhoneTutorialMaster master = canvas.AddComponent<PhoneTutorialMaster>();
            master.canvasAnimator = canvas.AddComponent<Animator>();
            master.nextButton = Prefabs.Button(canvas, "Next", master.OnNextButton).gameObject;
            master.nextButton.SetActive(false);
            GameObject phone = new GameObject("Phone");
            master.phoneAnimator = phone.AddComponent<Animator>();
            phone.AddComponent<HandAnimated>().animatorComponent = Prefabs.Child(phone, "Hand").AddComponent<Animator>();
            Engine.AttachAnimationEvent(phone, "fail", "Punch");
            Engine.AttachAnimationEvent(canvas, "question", "OnQuestionFadeout");
            Engine.AttachAnimationEvent(canvas, "question", "OnQuestionTimeout");
            Engine.AttachAnimationEvent(canvas, "answer", "OnAnswerTimeout");
            // The canvas's default state: the question clip starts with the scene.
            master.canvasAnimator.SetTrigger("question");
        }

        /// <summary>"Harness": the test scripts and their keys (1, 2, 3, Space, A, D, W, S, E, H, P, R),
        /// the ribbon and debriefs they drive, the ads, cross-promo, gambling and reward testers, the
        /// recorded falling body, the spring launcher (held touch, A) and the walker (A/D).</summary>
        static void Harness()
        {
            new GameObject("Procedures").AddComponent<Procedures>();
            new GameObject("Gameplay Data").AddComponent<GameplayData>();

            GameObject ribbonObject = new GameObject("Ads Ribbon");
            AdsRibbon ribbon = ribbonObject.AddComponent<AdsRibbon>();
            ribbon.objOfAdsPanel = Prefabs.Child(ribbonObject, "Panel");
            ribbon.objOfNoadsButton = Prefabs.Child(ribbonObject, "No Ads");
            ribbon.objOfVideoButtons = Prefabs.Child(ribbonObject, "Video");
            ribbon.pointOfLeftAds = Point(ribbonObject, -2f);
            ribbon.pointOfMiddleAds = Point(ribbonObject, 0f);
            ribbon.pointOfRightAds = Point(ribbonObject, 2f);
            ribbonObject.AddComponent<AdsRibbon_TEST>().adsRibbon = ribbon;

            GameObject endless = new GameObject("Debrief Endless");
            DebriefEndlessLite endlessDebrief = endless.AddComponent<DebriefEndlessLite>();
            endlessDebrief.buttons.Add(Prefabs.Child(endless, "Replay"));
            endlessDebrief.buttonsManagerObject = Prefabs.Child(endless, "Buttons Manager");
            endlessDebrief.intervalAfterPanel = endlessDebrief.intervalBetweenButtons = 0.1f;
            endless.AddComponent<DebriefEndlessLite_TEST>().debrief = endlessDebrief;

            GameObject passable = new GameObject("Debrief Passable");
            DebriefPassableLite passableDebrief = passable.AddComponent<DebriefPassableLite>();
            passableDebrief.panelAnimation = Prefabs.Child(passable, "Panel").AddComponent<Animation>();
            GameObject next = Prefabs.Child(passable, "Next");
            passableDebrief.buttons.Add(next);
            passableDebrief.buttonsManagerObject = Prefabs.Child(passable, "Buttons Manager");
            GameObject price = Prefabs.Child(passable, "Price");
            passableDebrief.priceLabelAlignment = price.AddComponent<AlignObjectWithTextMesh>();
            passableDebrief.priceLabel = price.AddComponent<TextMesh>();
            passableDebrief.nextBtnSpriteRenderer = next.AddComponent<SpriteRenderer>();
            passableDebrief.nextButtonComponent = next.AddComponent<Button3DSwapObject>();
            passableDebrief.intervalAfterPanel = passableDebrief.intervalBetweenButtons = 0.1f;
            passable.AddComponent<DebriefPassableLite_TEST>().debriefObject = passableDebrief;

            // Tester's menu closes by its TestPrefab's DestroyObject, here a button.
            new GameObject("Tester").AddComponent<Tester>().levelsMenuPrefab = Engine.Prefab("Levels Menu", menu =>
                Prefabs.Button(menu, "Destroy", menu.AddComponent<TestPrefab>().DestroyObject));
            new GameObject("Logo Tester").AddComponent<LogoTransitionTester>().transition =
                Engine.Prefab("Logo Transition", go => go.AddComponent<CanvasLogoTransition>().animatorComponent = go.AddComponent<Animator>());

            GameObject keys = new GameObject("Keys");
            new GameObject("Event Manager").AddComponent<GameplayEvents.EventManager>();
            keys.AddComponent<EventGenerator>();
            keys.AddComponent<HelperKeybinds>().keybinds = new[] { new Keybind { name = "hide", key = KeyCode.H, action = Hider("Keybind Marker") } };
            keys.AddComponent<CylaLin.Input.KeyEvents>().events.Add(new CylaLin.Input.KeyEvent { key = KeyCode.E, responce = Hider("Key Event Marker") });
            keys.AddComponent<CharacterTesterScript>();
            keys.AddComponent<TestClient>();
            keys.AddComponent<LevelRegistryTest>();
            keys.AddComponent<FPSCounter>().fpsTextMesh = Prefabs.Label(keys, "FPS");

            GameObject ads = new GameObject("IronSource");
            IronSourceHandler handler = ads.AddComponent<IronSourceHandler>();
            IronSourceTester adsTester = ads.AddComponent<IronSourceTester>();
            Prefabs.Listen(ads, handler.onRewardedVideoLoaded = ScriptableObject.CreateInstance<GameEvent>(), adsTester.OnRewardedVideoLoaded);
            Prefabs.Listen(ads, handler.onInterstitialLoaded = ScriptableObject.CreateInstance<GameEvent>(), adsTester.OnInterstitialLoaded);

            new GameObject("Ketchapp Square").AddComponent<UIKetchappSquareManager>();
            GameObject promo = new GameObject("Crosspromo Test");
            KetchappCrosspromoTest promoTest = promo.AddComponent<KetchappCrosspromoTest>();
            promoTest.resolutionLabel = Prefabs.Label(promo, "Resolution");
            promoTest.x = Prefabs.Child(promo, "X").AddComponent<InputField>();
            promoTest.y = Prefabs.Child(promo, "Y").AddComponent<InputField>();
            promoTest.indicator = Prefabs.Child(promo, "Indicator");
            promoTest.point = Prefabs.Child(promo, "Point").AddComponent<RectTransform>();
            Prefabs.Button(promo, "Update Point", promoTest.UpdatePointPosition);
            Prefabs.Button(promo, "Show Square", promoTest.ShowSquare);
            Prefabs.Button(promo, "Square Ready", promoTest.SetIndicatorReady);

            GameObject gambling = new GameObject("Gambling");
            gambling.AddComponent<Gambling.GamblingAlgorithmTester>().module = gambling.AddComponent<Gambling.GamblingModule>();
            GameObject reward = new GameObject("Everyday Reward");
            EverydayReward.Test rewardTest = reward.AddComponent<EverydayReward.Test>();
            rewardTest.popup = reward.AddComponent<EverydayReward.Popup>();
            rewardTest.popup.timeLabel = Prefabs.Label(reward, "Time");

            Rigidbody falling = new GameObject("Falling Body").AddComponent<Rigidbody>();
            keys.AddComponent<CharacterRecorder>().bodies.Add(new RecordingRigidbody { body = falling });

            GameObject launcher = new GameObject("Launcher");
            CharacterLauncherSpring spring = launcher.AddComponent<CharacterLauncherSpring>();
            spring.rotationalPivot = Prefabs.Child(launcher, "Rotational Pivot").transform;
            spring.launchingPivot = Prefabs.Child(launcher, "Launching Pivot").transform;
            spring.launchingPivot.position = new Vector3(3f, 1f, 0f);
            GameObject player = new GameObject("Player");
            player.SetActive(false);
            // Only the character's object is switched on here.
            (spring.playerComponent = player.AddComponent<PlayableCharacter>()).enabled = false;
            spring.playerPhysics = player.AddComponent<Rigidbody>();
            spring.playerPhysics.isKinematic = true;

            GameObject walker = new GameObject("Walker");
            walker.AddComponent<Animator>();
            walker.AddComponent<CharacterMotion>();
            Rigidbody spinning = new GameObject("Spinner").AddComponent<Rigidbody>();
            spinning.useGravity = false;
            spinning.gameObject.AddComponent<ConstantRotationTEST>().rb = spinning;
        }

        static Transform Point(GameObject parent, float x)
        {
            Transform point = Prefabs.Child(parent, "Point " + x).transform;
            point.position = new Vector3(x, 0f, 0f);
            return point;
        }

        /// <summary>An object of that name and the event that hides it.</summary>
        static UnityEvent Hider(string name)
        {
            GameObject marker = new GameObject(name);
            UnityEvent hide = new UnityEvent();
            hide.AddListener(() => marker.SetActive(false));
            return hide;
        }

        /// <summary>"Level Editor": EditorCamera on the camera's pivot with stepped zoom, EditorCanvas's
        /// zoom buttons, and an EditorGround collider under the screen's centre that a drag picks.</summary>
        static void LevelEditor()
        {
            Transform pivot = new GameObject("Camera Pivot").transform;
            MainCamera().transform.SetParent(pivot);
            EditorCamera editorCamera = pivot.gameObject.AddComponent<EditorCamera>();
            editorCamera.cameraPivot = pivot;
            editorCamera.zoomValues = new[] { 3f, 5f, 8f };
            editorCamera.zoomIndex = 1;
            GameObject canvas = new GameObject("Editor Canvas");
            EditorCanvas buttons = canvas.AddComponent<EditorCanvas>();
            Prefabs.Button(canvas, "Zoom In", buttons.OnBtnZoomIn);
            Prefabs.Button(canvas, "Zoom Out", buttons.OnBtnZoomOut);
            GameObject ground = new GameObject("Ground");
            ground.AddComponent<BoxCollider>();
            ground.AddComponent<EditorGround>();
        }

        /// <summary>"ProBuilder": planes facing four ways, mapped by MappingScript; the first gets its
        /// material from PbAssignMaterial's button; HighlightNearestFace's mover; and a baker that
        /// records a child of a turned parent until F.</summary>
        static void ProBuilder()
        {
            MainCamera();
            new GameObject("Mover").AddComponent<HighlightNearestFace>();
            foreach (Axis axis in new[] { Axis.Up, Axis.Right, Axis.Backward, Axis.Down })
            {
                pb_Object plane = pb_ShapeGenerator.PlaneGenerator(1f, 1f, 0, 0, axis, false);
                plane.name = axis.ToString();
                plane.gameObject.AddComponent<MappingScript>();
            }
            GameObject up = GameObject.Find("Up");
            PbAssignMaterial assigner = up.AddComponent<PbAssignMaterial>();
            assigner.pbObject = up.GetComponent<pb_Object>();
            assigner.material = new Material();
            Prefabs.Button(up, "Assign Material", assigner.AssignMaterial);
            Transform parent = new GameObject("Rotated Parent").transform;
            parent.rotation = Quaternion.Euler(0f, 0f, 90f);
            Transform baked = new GameObject("Baked").transform;
            baked.SetParent(parent);
            baked.localRotation = Quaternion.identity;
            baked.localPosition = new Vector3(1f, 0f, 0f);
            RunTimeAnimationBaker baker = parent.gameObject.AddComponent<RunTimeAnimationBaker>();
            baker.interval = 0.1f;
            baker.targetTransform = baked;
            baker._clip = new AnimationClip();
        }
    }
}
