using CylaLin.GameEvents;
using CylaLin.GameEvents.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class SceneFlowTests
    {
        [Fact]
        public void AGameEventRaisesOnlyTheEnabledListeners()
        {
            Engine.Start(TestData.NewFolder());
            GameEvent onLevelStart = ScriptableObject.CreateInstance<GameEvent>();
            int firstCalls = 0, secondCalls = 0;
            EventListener first = null, second = null;
            Engine.RegisterScene("Listeners", () =>
            {
                first = new GameObject("First Listener").AddComponent<EventListener>();
                first.gameEvent = onLevelStart;
                first.responce.AddListener(() => firstCalls++);
                second = new GameObject("Second Listener").AddComponent<EventListener>();
                second.gameEvent = onLevelStart;
                second.responce.AddListener(() => secondCalls++);
            });
            Engine.Boot();
            Engine.Frame();

            onLevelStart.OnEvent();
            second.enabled = false;
            onLevelStart.OnEvent();
            first.gameObject.SetActive(false);
            second.enabled = true;
            onLevelStart.OnEvent();

            Assert.Equal(2, firstCalls);
            Assert.Equal(2, secondCalls);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void SwitchSceneTellsTheSceneControllersThenLoadsTheMappedScene()
        {
            Engine.Start(TestData.NewFolder());
            GameObject transitionCanvas = Engine.Prefab("Transition Canvas", go =>
            {
                go.AddComponent<CanvasLogoTransition>().animatorComponent = go.AddComponent<Animator>();
                go.AddComponent<SimpleCanvasTransition>();
            });
            Engine.AttachAnimationEvent(transitionCanvas, "show", "OnFinished");

            GameObject touchListener = null, animatedCamera = null;
            bool cameraFreedBeforeLoad = false;
            Engine.RegisterScene("Intro", () =>
            {
                new GameObject("Transition Controller").AddComponent<TransitionController>().transitionCanvas = transitionCanvas;

                GameObject controllers = new GameObject("Scene Controller");
                PassableStoreSceneController store = controllers.AddComponent<PassableStoreSceneController>();
                touchListener = store.touchListener = new GameObject("Touch Listener");
                store.buttonsManager = new GameObject("Buttons Manager");
                SceneControllerIntro intro = controllers.AddComponent<SceneControllerIntro>();
                intro.sceneA = new GameObject("Scene A");
                intro.sceneB = new GameObject("Scene B");
                animatedCamera = intro.animatedCamera = new GameObject("Animated Camera");
                animatedCamera.transform.SetParent(intro.sceneA.transform);
                animatedCamera.SetActive(false);
            });
            // SceneLoader maps Scenes.CoinsStore to "Coins Store".
            Engine.RegisterScene("Coins Store", () => { cameraFreedBeforeLoad = animatedCamera.activeSelf; });
            Engine.Boot();
            Engine.Frame();

            TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
            Engine.Frame();
            Assert.False(touchListener.activeSelf);
            Assert.Equal("Intro", SceneManager.GetActiveScene().name);

            Engine.Wait(0.5f);
            Assert.Equal("Coins Store", SceneManager.GetActiveScene().name);
            Assert.True(cameraFreedBeforeLoad);
            Assert.Empty(Engine.exceptions);
        }
    }
}
