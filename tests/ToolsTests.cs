/*
 * Checks the game's tutorial scenes, debug harness scripts and editor-side tools by loading test
 * scenes and driving them. Input is simulated with taps, drags and key presses, and PressKey
 * advances one frame so that Update sees the key. Results are read from scene objects found by
 * type or name, from Time.timeScale, and from console output, which is captured into a
 * StringWriter for the harness test. The last test uses reflection to find every gizmo drawer in
 * the game assembly, gives each one the components its drawing reads, and invokes it directly, as
 * the editor would in edit mode. Each test ends with no recorded engine exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using static Host.Prefabs;
using ProBuilder2.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class ToolsTests
    {
        static GameObject Active(string name)
        {
            // Returns null when no active object has the name; inactive objects are skipped too.
            return Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
        }

        static void PressKey(KeyCode key)
        {
            Engine.Key(key);
            Engine.Frame();
        }

        static T Find<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        [Fact]
        public void TutorialsRunTheirStepsAndLeadOn()
        {
            GameHost.Start(TestData.NewFolder());
            Engine.Wait(0.5f);
            SceneManager.LoadScene("Tutorial Screen");
            Engine.Frame();

            // OnPlayerTap: a tap in the top fifth is no bottom tap; a lower one punches, and the
            // punch clip's end opens the phone tutorial.
            Engine.Tap(540, 1700);
            // On a 1920-high screen, y 1700 lies in the top fifth (above 1536), so this tap must
            // not count as a bottom tap.
            Engine.Wait(0.2f);
            Assert.Equal("Tutorial Screen", SceneManager.GetActiveScene().name);
            Engine.Tap(540, 400);
            Engine.Wait(0.1f);
            // The lower tap punches, and the end of the punch clip loads the phone tutorial.
            Assert.Equal("CalmPhoneTutorial", SceneManager.GetActiveScene().name);

            // PhoneTutorialMaster: Next shows after the question, hides for the answer, shows again,
            // then leads on to the summary's level (the start's, the arcade).
            Assert.Null(Active("Next"));
            Engine.Wait(0.2f);
            Assert.NotNull(Active("Next"));
            Press("Next");
            Assert.Null(Active("Next"));
            Engine.Wait(0.2f);
            Press("Next");
            Engine.Wait(0.5f);
            Assert.Equal("_monoScene_random", SceneManager.GetActiveScene().name);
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
            // The checkpoint slows time to 0.2; the left-side tap (x 200) is the slowdown tap that
            // restores 1.
            Assert.Equal(0.2f, Time.timeScale);
            Engine.Tap(200, 400);
            Engine.Frame();
            Assert.Equal(1f, Time.timeScale);

            Engine.Contact(character, GameObject.Find("LearningCheckpoint"));
            Engine.Wait(0.5f);
            // A second contact with the checkpoint no longer slows time.
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(Engine.exceptions);
        }

        /// <summary>Counts the interstitial-closed events that EventGenerator's W fakes.</summary>
        class InterstitialClosedListener : GameplayEvents.IEventListener
        {
            /// <summary>
            /// Counts every event it hears; it is only registered for interstitial-closed events.
            /// </summary>
            public int heard;

            public void OnEvent(GameplayEvents.EVENT_TYPE _eventType, Component _sender, UnityEngine.Object _param)
            {
                heard++;
            }
        }

        [Fact]
        public void EachHarnessKeyDoesWhatItsScriptSays()
        {
            TextWriter console = Console.Out;
            var log = new StringWriter();
            // The harness scripts write to the console, so output goes into log until it is
            // restored at the end.
            Console.SetOut(log);
            GameHost.Start(TestData.NewFolder());
            // R reloads the scene of BasicSceneController, DebugRestarter, ResetScene and EventGenerator.
            foreach (string scene in new[] { "Basic", "Restarter", "Reset", "Generator" })
            {
                SceneManager.LoadScene(scene);
                Engine.Frame();
                GameObject reloader = GameObject.Find("Reloader");
                PressKey(KeyCode.R);
                // After R, the old object reference compares equal to null because it was
                // destroyed, and a new Reloader exists, which proves the scene was reloaded rather
                // than left alone.
                Assert.True(reloader == null && GameObject.Find("Reloader") != null);
                Assert.Equal(scene, SceneManager.GetActiveScene().name);
            }

            SceneManager.LoadScene("Harness");
            Engine.Frame();
            var ribbon = Find<AdsRibbon>();
            var passable = Find<DebriefPassableLite>();
            var promo = Find<KetchappCrosspromoTest>();
            var spring = Find<CharacterLauncherSpring>();
            var tester = Find<Tester>();
            GameObject noAds = ribbon.objOfNoadsButton, video = ribbon.objOfVideoButtons, endlessButton = Find<DebriefEndlessLite>().buttons[0];
            GameObject passablePanel = passable.panelAnimation.gameObject, passableButton = passable.buttons[0], player = spring.playerComponent.gameObject;
            Rigidbody falling = Find<CharacterRecorder>().bodies[0].body, playerBody = spring.playerPhysics;
            // One frame lets the Start methods run and log before the asserts read their output.
            Engine.Frame();
            var closed = new InterstitialClosedListener();
            GameplayEvents.EventManager.Instance.AddListener(GameplayEvents.EVENT_TYPE.OnInterstitialClosed, closed);
            string nl = Environment.NewLine;
            Assert.Equal("1080 x 1920", promo.resolutionLabel.text);
            Assert.Equal("00:05:00", Find<EverydayReward.Test>().popup.timeLabel.text);
            Assert.Contains("average total games played: ", log.ToString());
            Assert.Contains("5" + nl + "PassableLevel05" + nl + "PassableLevel02" + nl, log.ToString());

            // CharacterTesterScript logs one line every 301 frames; meanwhile the endless debrief
            // shown at Start has its button up and FPSCounter shows the frame rate.
            int logged = log.ToString().Length;
            Engine.Wait(5f);
            // At 60 frames per second, 5 s is 300 frames, so a script that logs every 301 frames
            // adds exactly one line.
            Assert.Single(log.ToString().Substring(logged).Split(nl, StringSplitOptions.RemoveEmptyEntries));
            Assert.True(endlessButton.activeSelf);
            Assert.InRange(int.Parse(Find<FPSCounter>().fpsTextMesh.text), 59, 60);

            PressKey(KeyCode.P);
            // P toggles pause: 0 then 1.
            Assert.Equal(0f, Time.timeScale);
            PressKey(KeyCode.P);
            Assert.Equal(1f, Time.timeScale);

            PressKey(KeyCode.Alpha1);
            Engine.Wait(0.3f);
            Assert.True(noAds.activeSelf && passablePanel.activeSelf && passableButton.activeSelf);
            Assert.False(video.activeSelf);
            // Alpha1 shows the ribbon with the no-ads button at x 0; Alpha3 then spreads the
            // buttons to x -2 and x 2.
            Assert.Equal(0f, noAds.transform.position.x);
            PressKey(KeyCode.Alpha3);
            Engine.Wait(0.5f);
            Assert.Equal(-2f, noAds.transform.position.x);
            Assert.Equal(2f, video.transform.position.x);

            // Space: the ribbon and the passable debrief hide, Tester makes a menu, and while Space is
            // held CharacterRecorder plays the falling body's frames back, up where it fell from.
            float earlier = falling.position.y;
            GameHost.Command("hold Space", TextWriter.Null);
            Engine.Wait(0.2f);
            // While Space is held, the falling body's recorded frames play back, so it is higher
            // than before.
            Assert.True(falling.position.y > earlier);
            GameHost.Command("release Space", TextWriter.Null);
            // Releasing Space hands the body back to physics.
            Assert.False(falling.isKinematic);
            Assert.False(noAds.activeSelf || video.activeSelf || passablePanel.activeSelf || passableButton.activeSelf);
            GameObject menu = tester.temp;
            Assert.NotNull(menu.GetComponent<TestPrefab>());

            PressKey(KeyCode.D);
            // D destroys the menu Tester made and hides the endless debrief's button; A brings it
            // back.
            Assert.True(menu == null);
            Assert.False(endlessButton.activeSelf);
            PressKey(KeyCode.A);
            Engine.Wait(0.2f);
            Assert.True(endlessButton.activeSelf);
            // The character's facing switches between 180 and 0 degrees, checked to three
            // decimals.
            Assert.Equal(180f, Find<CharacterMotion>().transform.localEulerAngles.y, 3);
            PressKey(KeyCode.D);
            Assert.Equal(0f, Find<CharacterMotion>().transform.localEulerAngles.y, 3);

            PressKey(KeyCode.Space);
            Press("Destroy");
            Assert.True(tester.temp == null);

            PressKey(KeyCode.W);
            PressKey(KeyCode.S);
            Assert.Equal(2, Engine.ActiveObjects().Count(go => go.GetComponent<CanvasLogoTransition>() != null));
            // Of W and S, only W fakes the interstitial-closed event, heard once. Together they
            // leave two logo transitions.
            Assert.Equal(1, closed.heard);
            PressKey(KeyCode.H);
            PressKey(KeyCode.E);
            Assert.Null(GameObject.Find("Keybind Marker") ?? GameObject.Find("Key Event Marker"));

            GameHost.Command("video available", TextWriter.Null);
            GameHost.Command("interstitial ready", TextWriter.Null);
            // Reporting the ad states makes the ad test script log its load callbacks.
            Assert.Contains("ADSTESTOnRewardedVideoLoaded", log.ToString());
            Assert.Contains("ADSTESTOnInterstitialLoaded", log.ToString());

            promo.x.text = "120";
            promo.y.text = "-40";
            Press("Update Point");
            // Update Point reads the two text fields as the anchored position.
            Assert.Equal(new Vector2(120f, -40f), promo.point.anchoredPosition);
            Press("Show Square");
            Assert.False(promo.indicator.activeSelf);
            // Before Square Ready there is no square to show: the indicator stays off and a
            // message is logged.
            Assert.Contains("Promo SDK: no cross-promo square to show at", log.ToString());
            Press("Square Ready");
            Assert.True(promo.indicator.activeSelf);

            // CharacterLauncherSpring: held with A for ten frames the angle grows to 1 degree;
            // the release launches the player from the launching pivot.
            for (int i = 0; i < 10; i++)
            {
                // A and a held drag each frame: ten frames add up to 1 degree, 0.1 per frame.
                Engine.Key(KeyCode.A);
                Engine.Drag(540, 960);
                Engine.Frame();
            }
            Assert.Equal(1f, spring.rotationalPivot.eulerAngles.z, 3);
            // With no A or drag on the next frame, the spring is released. It switches itself off
            // and puts the player at the launching pivot, (3, 1, 0).
            Engine.Frame();
            Assert.False(spring.gameObject.activeSelf);
            Assert.True(player.activeSelf);
            Assert.Equal(new Vector3(3f, 1f, 0f), player.transform.position);
            Engine.Frame();
            Assert.True(playerBody.velocity.x > 0f && playerBody.angularVelocity.z < 0f);
            Assert.True(Find<ConstantRotationTEST>().rb.angularVelocity.z < 0f);
            Assert.Empty(Engine.exceptions);
            Console.SetOut(console);
        }

        [Fact]
        public void EditorToolsMovePickMapBakeAndDrawGizmos()
        {
            GameHost.Start(TestData.NewFolder());
            SceneManager.LoadScene("Level Editor");
            Engine.Wait(0.1f);
            Camera camera = Camera.main;
            Transform pivot = Find<EditorCamera>().cameraPivot;

            // EditorCamera through EditorCanvas: stepped zoom, clamped at the ends.
            Press("Zoom Out");
            Press("Zoom Out");
            Engine.Wait(0.2f);
            // Two Zoom Out steps reach 8 and two Zoom In steps 3. The asserts check these exact
            // sizes after the steps and the wait.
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
            // The first drag starts at the centre, on a collider, so the camera pivot stays at
            // zero.
            Assert.Equal(Vector3.zero, pivot.position);
            Engine.Drag(900, 1700);
            Engine.Frame();
            Engine.Drag(800, 1650);
            Engine.Frame();
            Engine.Wait(0.1f);
            // The second drag starts off the colliders, so it pans the pivot to (2, 1, 0).
            Assert.Equal(new Vector3(2f, 1f, 0f), pivot.position);

            SceneManager.LoadScene("ProBuilder");
            Engine.Frame();
            var mapped = new[] { Axis.Up, Axis.Right, Axis.Backward, Axis.Down }.ToDictionary(a => a, a => GameObject.Find(a.ToString()).GetComponent<pb_Object>());
            Press("Assign Material");
            Assert.Same(Find<PbAssignMaterial>().material, mapped[Axis.Up].GetComponent<MeshRenderer>().sharedMaterial);
            // MappingScript: each face gets the offset of the way it looks.
            Assert.Equal(new Vector2(0.406f, -0.47f), mapped[Axis.Up].faces[0].uv.offset);
            Assert.Equal(new Vector2(0.2654f, -0.47f), mapped[Axis.Right].faces[0].uv.offset);
            Assert.Equal(new Vector2(0.406f, -0.2805f), mapped[Axis.Backward].faces[0].uv.offset);
            Assert.Equal(Vector2.zero, mapped[Axis.Down].faces[0].uv.offset);
            // The mapped offset also reaches the mesh UVs, checked to 0.001.
            Assert.True((mapped[Axis.Right].uv[0] - new Vector2(0.2654f, -0.47f)).magnitude < 0.001f);

            // HighlightNearestFace: one face, the one under the mover, is blue; the rest are white.
            Engine.Wait(2f);
            pb_Object plane = Engine.ActiveObjects().Single(go => go.name == "Plane").GetComponent<pb_Object>();
            int[] blue = Enumerable.Range(0, plane.vertexCount).Where(i => plane.colors[i] == Color.blue).ToArray();
            // Four blue vertices make up one quad face; every other vertex must be white.
            Assert.Equal(4, blue.Length);
            Assert.Equal(plane.vertexCount - 4, plane.colors.Count(c => c == Color.white));
            Vector3 center = blue.Aggregate(Vector3.zero, (sum, i) => sum + plane.vertices[i]) / 4f + plane.transform.position;
            Vector3 under = Find<HighlightNearestFace>().transform.position;
            // The blue face's centre lies within 1.4 units of the mover on the ground plane, x and
            // z only.
            Assert.True(new Vector2(center.x - under.x, center.z - under.z).magnitude < 1.4f);

            // RunTimeAnimationBaker: F stops the recording and writes the local curves into the clip.
            var baker = Find<RunTimeAnimationBaker>();
            AnimationClip clip = baker._clip;
            baker.targetTransform.localPosition = new Vector3(2f, 0f, 0f);
            Engine.Wait(0.2f);
            PressKey(KeyCode.F);
            Engine.Wait(0.2f);
            // F ends the recording. Moving the target first gives the x position curve more than
            // ten keys among the seven curves written.
            Assert.Equal(7, clip.curves.Count);
            AnimationCurve x = clip.curves.Single(c => c.propertyName == "localPosition.x").curve;
            Assert.True(x.length > 10);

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
                    // Some drawers read a collider, links or bodies when they draw, so those are
                    // supplied before the drawers are invoked.
                    if (drawer is ArcadeLearningCheckpoint) drawer.gameObject.AddComponent<BoxCollider>();
                    if (drawer is BipedLinksDrawer links) links.transforms = new[] { new TwoTransforms { a = root.transform, b = drawer.transform } };
                    if (drawer is PhysicsAffector affector)
                    {
                        affector.showGizmos = true;
                        affector.head = affector.pelvis = affector.backLeg = drawer.gameObject.AddComponent<Rigidbody>();
                    }
                }
            });
            // Sixteen drawers are expected, and each is called with no arguments; any exception it
            // throws is counted by the engine.
            Assert.Equal(16, drawers.Count);
            foreach (var (drawer, draw) in drawers) draw.Invoke(drawer, null);
            Assert.Empty(Engine.exceptions);
        }
    }
}
