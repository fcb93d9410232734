using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CylaLin;
using CylaLin.GameEvents;
using CylaLin.GameEvents.Internal;
using Host;
using static Host.Prefabs;
using ProBuilder2.Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ToolsTests
    {
        static GameObject Active(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
        }

        static void Press(string button)
        {
            Assert.True(GameHost.Press(button, TextWriter.Null));
            Engine.Frame();
        }

        static void Press(KeyCode key)
        {
            Engine.Key(key);
            Engine.Frame();
        }

        static Transform Point(GameObject parent, float x)
        {
            Transform point = Child(parent, "Point " + x).transform;
            point.position = new Vector3(x, 0f, 0f);
            return point;
        }

        static GameObject Marker(string name, out UnityEvent hide)
        {
            var marker = new GameObject(name);
            hide = new UnityEvent();
            hide.AddListener(() => marker.SetActive(false));
            return marker;
        }

        static void Listen(GameObject holder, GameEvent gameEvent, params UnityAction[] responses)
        {
            var listener = holder.AddComponent<EventListener>();
            listener.gameEvent = gameEvent;
            foreach (UnityAction response in responses) listener.responce.AddListener(response);
        }

        [Fact]
        public void J24_TutorialsRunTheirStepsAndLeadOn()
        {
            GameHost.Start(TestData.NewFolder());
            Engine.Wait(0.5f);
            LevelSummary level = CylaLin.LevelsSequence.GetPassableLevelsSequence()[0];
            Engine.RegisterScene(level.sceneName, () => { });
            SceneManager.LoadScene("Tutorial Screen");
            Engine.Frame();

            // OnPlayerTap: a tap in the top fifth is no bottom tap; a lower one punches, and the
            // punch clip's end opens the phone tutorial.
            Engine.Tap(540, 1700);
            Engine.Wait(0.2f);
            Assert.Equal("Tutorial Screen", SceneManager.GetActiveScene().name);
            Engine.Tap(540, 400);
            Engine.Wait(0.1f);
            Assert.Equal("CalmPhoneTutorial", SceneManager.GetActiveScene().name);

            // PhoneTutorialMaster: Next shows after the question, hides for the answer, shows again,
            // then leads on to the summary's level.
            Assert.Null(Active("Next"));
            Engine.Wait(0.2f);
            Assert.NotNull(Active("Next"));
            Press("Next");
            Assert.Null(Active("Next"));
            Engine.Wait(0.2f);
            LevelSummaryMessage.GenerateLevelSummaryMessage(level);
            Press("Next");
            Engine.Wait(0.5f);
            Assert.Equal(level.sceneName, SceneManager.GetActiveScene().name);
            Assert.Empty(Engine.exceptions);

            // The arcade's learning area: the learning chicken shows after Play; after the launch the
            // checkpoint slows time and shows the advice, and a slowdown tap ends the slow motion.
            GameHost.Start(TestData.NewFolder());
            SceneManager.LoadScene("_monoScene_random");
            Engine.Wait(0.5f);
            Transform learning = GameObject.Find("Arcade Learning").transform;
            GameObject chicken = learning.Find("Learning Chicken").gameObject, advice = learning.Find("Slowdown Advice").gameObject;
            Assert.False(chicken.activeSelf);
            Press("Play");
            Engine.Wait(0.5f);
            Assert.True(chicken.activeSelf);

            GameObject character = GameObject.Find("Character");
            Engine.Tap(800, 400);
            Engine.Wait(0.2f);
            Engine.Contact(character, GameObject.Find("LearningCheckpoint"));
            Engine.Wait(0.3f);
            Assert.True(advice.activeSelf);
            Assert.Equal(0.2f, Time.timeScale);
            Engine.Tap(200, 400);
            Engine.Frame();
            Assert.Equal(1f, Time.timeScale);

            Engine.Contact(character, GameObject.Find("LearningCheckpoint"));
            Engine.Wait(0.5f);
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(Engine.exceptions);
        }

        /// <summary>Counts the interstitial-closed events that EventGenerator's W fakes.</summary>
        class InterstitialClosedListener : GameplayEvents.IEventListener
        {
            public int heard;

            public void OnEvent(GameplayEvents.EVENT_TYPE _eventType, Component _sender, UnityEngine.Object _param)
            {
                heard++;
            }
        }

        [Fact]
        public void J26_EachHarnessKeyDoesWhatItsScriptSays()
        {
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            // R reloads the scene of BasicSceneController, DebugRestarter, ResetScene and EventGenerator.
            Engine.Start(TestData.NewFolder());
            string[] reloaders = { "Basic", "Restarter", "Reset", "Generator" };
            int[] builds = new int[4];
            Engine.RegisterScene("Basic", () => { builds[0]++; new GameObject("R").AddComponent<BasicSceneController>(); });
            Engine.RegisterScene("Restarter", () => { builds[1]++; new GameObject("R").AddComponent<DebugRestarter>(); });
            Engine.RegisterScene("Reset", () => { builds[2]++; new GameObject("R").AddComponent<ResetScene>(); });
            Engine.RegisterScene("Generator", () => { builds[3]++; new GameObject("R").AddComponent<EventGenerator>(); });
            Engine.Boot();
            for (int i = 0; i < 4; i++)
            {
                SceneManager.LoadScene(reloaders[i]);
                Engine.Frame();
                int before = builds[i];
                Press(KeyCode.R);
                Assert.Equal(before + 1, builds[i]);
                Assert.Equal(reloaders[i], SceneManager.GetActiveScene().name);
            }

            Engine.Start(TestData.NewFolder());
            IronSource.Reset();
            GameObject noAds = null, video = null, endlessButton = null, passablePanel = null, passableButton = null;
            GameObject bindMarker = null, eventMarker = null, indicator = null, launcher = null, player = null, walker = null;
            Text resolution = null, rewardTime = null, fps = null;
            Tester tester = null;
            Rigidbody falling = null, spinning = null, playerBody = null;
            Transform rotationalPivot = null;
            RectTransform point = null;
            InputField x = null, y = null;
            Engine.RegisterScene("Harness", () =>
            {
                new GameObject("Procedures").AddComponent<Procedures>();
                new GameObject("Gameplay Data").AddComponent<GameplayData>();

                var ribbonObject = new GameObject("Ads Ribbon");
                var ribbon = ribbonObject.AddComponent<AdsRibbon>();
                ribbon.objOfAdsPanel = Child(ribbonObject, "Panel");
                noAds = ribbon.objOfNoadsButton = Child(ribbonObject, "No Ads");
                video = ribbon.objOfVideoButtons = Child(ribbonObject, "Video");
                ribbon.pointOfLeftAds = Point(ribbonObject, -2f);
                ribbon.pointOfMiddleAds = Point(ribbonObject, 0f);
                ribbon.pointOfRightAds = Point(ribbonObject, 2f);
                ribbonObject.AddComponent<AdsRibbon_TEST>().adsRibbon = ribbon;

                var endless = new GameObject("Debrief Endless");
                var endlessDebrief = endless.AddComponent<DebriefEndlessLite>();
                endlessDebrief.buttons.Add(endlessButton = Child(endless, "Replay"));
                endlessDebrief.buttonsManagerObject = Child(endless, "Buttons Manager");
                endlessDebrief.intervalAfterPanel = endlessDebrief.intervalBetweenButtons = 0.1f;
                endless.AddComponent<DebriefEndlessLite_TEST>().debrief = endlessDebrief;

                var passable = new GameObject("Debrief Passable");
                var passableDebrief = passable.AddComponent<DebriefPassableLite>();
                passablePanel = Child(passable, "Panel");
                passableDebrief.panelAnimation = passablePanel.AddComponent<Animation>();
                passableDebrief.buttons.Add(passableButton = Child(passable, "Next"));
                passableDebrief.buttonsManagerObject = Child(passable, "Buttons Manager");
                GameObject price = Child(passable, "Price");
                passableDebrief.priceLabelAlignment = price.AddComponent<AlignObjectWithTextMesh>();
                passableDebrief.priceLabel = price.AddComponent<TextMesh>();
                passableDebrief.nextBtnSpriteRenderer = passableButton.AddComponent<SpriteRenderer>();
                passableDebrief.nextButtonComponent = passableButton.AddComponent<Button3DSwapObject>();
                passableDebrief.intervalAfterPanel = passableDebrief.intervalBetweenButtons = 0.1f;
                passable.AddComponent<DebriefPassableLite_TEST>().debriefObject = passableDebrief;

                tester = new GameObject("Tester").AddComponent<Tester>();
                tester.levelsMenuPrefab = Engine.Prefab("Levels Menu", go => go.AddComponent<TestPrefab>());
                new GameObject("Logo Tester").AddComponent<LogoTransitionTester>().transition =
                    Engine.Prefab("Logo Transition", go => go.AddComponent<CanvasLogoTransition>().animatorComponent = go.AddComponent<Animator>());

                var keys = new GameObject("Keys");
                new GameObject("Event Manager").AddComponent<GameplayEvents.EventManager>();
                keys.AddComponent<EventGenerator>();
                bindMarker = Marker("Keybind Marker", out UnityEvent hideBindMarker);
                keys.AddComponent<HelperKeybinds>().keybinds = new[] { new Keybind { name = "hide", key = KeyCode.H, action = hideBindMarker } };
                eventMarker = Marker("Key Event Marker", out UnityEvent hideEventMarker);
                keys.AddComponent<CylaLin.Input.KeyEvents>().events.Add(new CylaLin.Input.KeyEvent { key = KeyCode.E, responce = hideEventMarker });
                keys.AddComponent<CharacterTesterScript>();
                keys.AddComponent<TestClient>();
                keys.AddComponent<LevelRegistryTest>();
                keys.AddComponent<FPSCounter>().fpsTextMesh = fps = Label(keys, "FPS");

                var ads = new GameObject("IronSource");
                var handler = ads.AddComponent<IronSourceHandler>();
                var adsTester = ads.AddComponent<IronSourceTester>();
                Listen(ads, handler.onRewardedVideoLoaded = ScriptableObject.CreateInstance<GameEvent>(), adsTester.OnRewardedVideoLoaded);
                Listen(ads, handler.onInterstitialLoaded = ScriptableObject.CreateInstance<GameEvent>(), adsTester.OnInterstitialLoaded);

                new GameObject("Ketchapp Square").AddComponent<UIKetchappSquareManager>();
                var promo = new GameObject("Crosspromo Test");
                var promoTest = promo.AddComponent<KetchappCrosspromoTest>();
                resolution = promoTest.resolutionLabel = Label(promo, "Resolution");
                x = promoTest.x = Child(promo, "X").AddComponent<InputField>();
                y = promoTest.y = Child(promo, "Y").AddComponent<InputField>();
                indicator = promoTest.indicator = Child(promo, "Indicator");
                point = promoTest.point = Child(promo, "Point").AddComponent<RectTransform>();
                Prefabs.Button(promo, "Update Point", promoTest.UpdatePointPosition);
                Prefabs.Button(promo, "Show Square", promoTest.ShowSquare);
                Prefabs.Button(promo, "Square Ready", promoTest.SetIndicatorReady);

                var gambling = new GameObject("Gambling");
                gambling.AddComponent<Gambling.GamblingAlgorithmTester>().module = gambling.AddComponent<Gambling.GamblingModule>();
                var reward = new GameObject("Everyday Reward");
                var rewardTest = reward.AddComponent<EverydayReward.Test>();
                rewardTest.popup = reward.AddComponent<EverydayReward.Popup>();
                rewardTime = rewardTest.popup.timeLabel = Label(reward, "Time");

                falling = new GameObject("Falling Body").AddComponent<Rigidbody>();
                keys.AddComponent<CharacterRecorder>().bodies.Add(new RecordingRigidbody { body = falling });

                launcher = new GameObject("Launcher");
                var spring = launcher.AddComponent<CharacterLauncherSpring>();
                rotationalPivot = spring.rotationalPivot = Child(launcher, "Rotational Pivot").transform;
                spring.launchingPivot = Child(launcher, "Launching Pivot").transform;
                spring.launchingPivot.position = new Vector3(3f, 1f, 0f);
                player = new GameObject("Player");
                player.SetActive(false);
                // Only the character's object is switched on here.
                (spring.playerComponent = player.AddComponent<PlayableCharacter>()).enabled = false;
                playerBody = spring.playerPhysics = player.AddComponent<Rigidbody>();
                playerBody.isKinematic = true;

                walker = new GameObject("Walker");
                walker.AddComponent<Animator>();
                walker.AddComponent<CharacterMotion>();
                spinning = new GameObject("Spinner").AddComponent<Rigidbody>();
                spinning.useGravity = false;
                spinning.gameObject.AddComponent<ConstantRotationTEST>().rb = spinning;
            });
            Engine.Boot();
            Engine.Frame();
            var closed = new InterstitialClosedListener();
            GameplayEvents.EventManager.Instance.AddListener(GameplayEvents.EVENT_TYPE.OnInterstitialClosed, closed);
            string nl = Environment.NewLine;
            Assert.Equal("1080 x 1920", resolution.text);
            Assert.Equal("00:05:00", rewardTime.text);
            Assert.Contains("average total games played: ", log.ToString());
            Assert.Contains("5" + nl + "PassableLevel05" + nl + "PassableLevel02" + nl, log.ToString());

            // CharacterTesterScript logs one line every 301 frames; meanwhile the endless debrief
            // shown at Start has its button up and FPSCounter shows the frame rate.
            int logged = log.ToString().Length;
            Engine.Wait(5f);
            Assert.Single(log.ToString().Substring(logged).Split(nl, StringSplitOptions.RemoveEmptyEntries));
            Assert.True(endlessButton.activeSelf);
            Assert.InRange(int.Parse(fps.text), 59, 60);

            Press(KeyCode.P);
            Assert.Equal(0f, Time.timeScale);
            Press(KeyCode.P);
            Assert.Equal(1f, Time.timeScale);

            Press(KeyCode.Alpha1);
            Engine.Wait(0.3f);
            Assert.True(noAds.activeSelf && passablePanel.activeSelf && passableButton.activeSelf);
            Assert.False(video.activeSelf);
            Assert.Equal(0f, noAds.transform.position.x);
            Press(KeyCode.Alpha3);
            Engine.Wait(0.5f);
            Assert.Equal(-2f, noAds.transform.position.x);
            Assert.Equal(2f, video.transform.position.x);

            // Space: the ribbon and the passable debrief hide, Tester makes a menu, and
            // CharacterRecorder rewinds the falling body by one frame.
            float earlier = falling.position.y;
            Press(KeyCode.Space);
            Engine.Frame();
            Assert.Equal(earlier, falling.position.y);
            Assert.False(noAds.activeSelf || video.activeSelf || passablePanel.activeSelf || passableButton.activeSelf);
            GameObject menu = tester.temp;
            Assert.NotNull(menu.GetComponent<TestPrefab>());

            Press(KeyCode.D);
            Assert.True(menu == null);
            Assert.False(endlessButton.activeSelf);
            Press(KeyCode.A);
            Engine.Wait(0.2f);
            Assert.True(endlessButton.activeSelf);
            Assert.Equal(180f, walker.transform.localEulerAngles.y, 3);
            Press(KeyCode.D);
            Assert.Equal(0f, walker.transform.localEulerAngles.y, 3);

            Press(KeyCode.Space);
            tester.temp.GetComponent<TestPrefab>().DestroyObject();
            Engine.Frame();
            Assert.True(tester.temp == null);

            Press(KeyCode.W);
            Press(KeyCode.S);
            Assert.Equal(2, Engine.ActiveObjects().Count(go => go.GetComponent<CanvasLogoTransition>() != null));
            Assert.Equal(1, closed.heard);
            Press(KeyCode.H);
            Press(KeyCode.E);
            Assert.False(bindMarker.activeSelf || eventMarker.activeSelf);

            IronSource.SetRewardedVideoAvailable(true);
            IronSource.SetInterstitialReady(true);
            Assert.Contains("ADSTESTOnRewardedVideoLoaded", log.ToString());
            Assert.Contains("ADSTESTOnInterstitialLoaded", log.ToString());

            x.text = "120";
            y.text = "-40";
            Press("Update Point");
            Assert.Equal(new Vector2(120f, -40f), point.anchoredPosition);
            Press("Show Square");
            Assert.False(indicator.activeSelf);
            Assert.Contains("Promo SDK: no cross-promo square to show at", log.ToString());
            Press("Square Ready");
            Assert.True(indicator.activeSelf);

            // CharacterLauncherSpring: held with A for ten frames the angle grows to 1 degree;
            // the release launches the player from the launching pivot.
            for (int i = 0; i < 10; i++)
            {
                Engine.Key(KeyCode.A);
                Engine.Drag(540, 960);
                Engine.Frame();
            }
            Assert.Equal(1f, rotationalPivot.eulerAngles.z, 3);
            Engine.Frame();
            Assert.False(launcher.activeSelf);
            Assert.True(player.activeSelf);
            Assert.Equal(new Vector3(3f, 1f, 0f), player.transform.position);
            Engine.Frame();
            Assert.True(playerBody.velocity.x > 0f && playerBody.angularVelocity.z < 0f);
            Assert.True(spinning.angularVelocity.z < 0f);
            Assert.Empty(Engine.exceptions);
            Console.SetOut(console);
        }

        [Fact]
        public void J27_EditorToolsMovePickMapBakeAndDrawGizmos()
        {
            Engine.Start(TestData.NewFolder());
            Camera camera = null;
            Transform pivot = null, baked = null;
            HighlightNearestFace mover = null;
            var mapped = new Dictionary<Axis, pb_Object>();
            PbAssignMaterial assigner = null;
            var clip = new AnimationClip();
            Engine.RegisterScene("Level Editor", () =>
            {
                pivot = new GameObject("Camera Pivot").transform;
                camera = GameScenes.MainCamera();
                camera.transform.SetParent(pivot);
                var editorCamera = pivot.gameObject.AddComponent<EditorCamera>();
                editorCamera.cameraPivot = pivot;
                editorCamera.zoomValues = new[] { 3f, 5f, 8f };
                editorCamera.zoomIndex = 1;
                var canvas = new GameObject("Editor Canvas");
                var buttons = canvas.AddComponent<EditorCanvas>();
                Prefabs.Button(canvas, "Zoom In", buttons.OnBtnZoomIn);
                Prefabs.Button(canvas, "Zoom Out", buttons.OnBtnZoomOut);
                var ground = new GameObject("Ground");
                ground.AddComponent<BoxCollider>();
                ground.AddComponent<EditorGround>();
            });
            Engine.RegisterScene("ProBuilder", () =>
            {
                GameScenes.MainCamera();
                mover = new GameObject("Mover").AddComponent<HighlightNearestFace>();
                foreach (Axis axis in new[] { Axis.Up, Axis.Right, Axis.Backward, Axis.Down })
                {
                    mapped[axis] = pb_ShapeGenerator.PlaneGenerator(1f, 1f, 0, 0, axis, false);
                    mapped[axis].name = axis.ToString();
                    mapped[axis].gameObject.AddComponent<MappingScript>();
                }
                assigner = mapped[Axis.Up].gameObject.AddComponent<PbAssignMaterial>();
                assigner.pbObject = mapped[Axis.Up];
                assigner.material = new Material();
                var parent = new GameObject("Rotated Parent").transform;
                parent.rotation = Quaternion.Euler(0f, 0f, 90f);
                baked = new GameObject("Baked").transform;
                baked.SetParent(parent);
                baked.localRotation = Quaternion.identity;
                baked.localPosition = new Vector3(1f, 0f, 0f);
                var baker = parent.gameObject.AddComponent<RunTimeAnimationBaker>();
                baker.interval = 0.1f;
                baker.targetTransform = baked;
                baker._clip = clip;
            });
            Engine.Boot();
            Engine.Frame();

            // EditorCamera through EditorCanvas: stepped zoom, clamped at the ends.
            Press("Zoom Out");
            Press("Zoom Out");
            Engine.Wait(0.2f);
            Assert.Equal(8f, camera.orthographicSize);
            Press("Zoom In");
            Press("Zoom In");
            Engine.Wait(0.2f);
            Assert.Equal(3f, camera.orthographicSize);
            // A drag that starts on a collider picks it and leaves the camera; one off colliders pans.
            Engine.Drag(540, 960);
            Engine.Frame();
            Engine.Drag(440, 960);
            Engine.Frame();
            Engine.Wait(0.1f);
            Assert.Equal(Vector3.zero, pivot.position);
            Engine.Drag(900, 1700);
            Engine.Frame();
            Engine.Drag(800, 1650);
            Engine.Frame();
            Engine.Wait(0.1f);
            Assert.Equal(new Vector3(2f, 1f, 0f), pivot.position);

            SceneManager.LoadScene("ProBuilder");
            Engine.Frame();
            assigner.AssignMaterial();
            Assert.Same(assigner.material, mapped[Axis.Up].GetComponent<MeshRenderer>().sharedMaterial);
            // MappingScript: each face gets the offset of the way it looks.
            Assert.Equal(new Vector2(0.406f, -0.47f), mapped[Axis.Up].faces[0].uv.offset);
            Assert.Equal(new Vector2(0.2654f, -0.47f), mapped[Axis.Right].faces[0].uv.offset);
            Assert.Equal(new Vector2(0.406f, -0.2805f), mapped[Axis.Backward].faces[0].uv.offset);
            Assert.Equal(Vector2.zero, mapped[Axis.Down].faces[0].uv.offset);
            Assert.True((mapped[Axis.Right].uv[0] - new Vector2(0.2654f, -0.47f)).magnitude < 0.001f);

            // HighlightNearestFace: one face, the one under the mover, is blue; the rest are white.
            Engine.Wait(2f);
            pb_Object plane = Engine.ActiveObjects().Single(go => go.name == "Plane").GetComponent<pb_Object>();
            int[] blue = Enumerable.Range(0, plane.vertexCount).Where(i => plane.colors[i] == Color.blue).ToArray();
            Assert.Equal(4, blue.Length);
            Assert.Equal(plane.vertexCount - 4, plane.colors.Count(c => c == Color.white));
            Vector3 center = blue.Aggregate(Vector3.zero, (sum, i) => sum + plane.vertices[i]) / 4f + plane.transform.position;
            Vector3 under = mover.transform.position;
            Assert.True(new Vector2(center.x - under.x, center.z - under.z).magnitude < 1.4f);

            // RunTimeAnimationBaker: F stops the recording and writes the local curves into the clip.
            baked.localPosition = new Vector3(2f, 0f, 0f);
            Engine.Wait(0.2f);
            Press(KeyCode.F);
            Engine.Wait(0.2f);
            Assert.Equal(7, clip.curves.Count);
            AnimationCurve x = clip.curves.Single(c => c.propertyName == "localPosition.x").curve;
            Assert.True(x.length > 10);
            Assert.Equal(1f, x.Evaluate(0f));
            Assert.Equal(2f, x.Evaluate(100f));
            Assert.Equal(1f, clip.curves.Single(c => c.propertyName == "localRotation.w").curve.Evaluate(0f));

            // The gizmo drawers, called as the editor calls them on objects in edit mode.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var drawers = new List<(Component, MethodInfo)>();
            Engine.Prefab("Gizmos", root =>
            {
                foreach (Type type in typeof(Procedures).Assembly.GetTypes())
                    foreach (MethodInfo draw in type.GetMethods(flags).Where(m => m.Name == "OnDrawGizmos" || m.Name == "OnDrawGizmosSelected"))
                        drawers.Add((Child(root, type.Name).AddComponent(type), draw));
                foreach (var (drawer, _) in drawers)
                {
                    if (drawer is ArcadeLearningCheckpoint) drawer.gameObject.AddComponent<BoxCollider>();
                    if (drawer is BipedLinksDrawer links) links.transforms = new[] { new TwoTransforms { a = root.transform, b = drawer.transform } };
                    if (drawer is PhysicsAffector affector)
                    {
                        affector.showGizmos = true;
                        affector.head = affector.pelvis = affector.backLeg = drawer.gameObject.AddComponent<Rigidbody>();
                    }
                }
            });
            Assert.Equal(16, drawers.Count);
            foreach (var (drawer, draw) in drawers) draw.Invoke(drawer, null);
            Assert.Empty(Engine.exceptions);
        }
    }
}
