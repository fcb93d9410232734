// The intro scene, over the first level's. The first scene and the title are built in GameScenes.cs
// and Levels.cs; their title prefabs are in Prefabs/Title.cs.
namespace Host
{
    using UnityEngine;

    public static partial class GameScenes
    {
        /// <summary>
        /// The intro, over the first level's scene: the flight scene, then the smash scene (each
        /// scene's observer reports the end of its clip, and the flight's end starts the smash), under
        /// the intro window that a tap skips once ready. The smash's end hides the window, which hands
        /// over to the level's input, launcher and tap advice; a scene switch frees both scenes
        /// through SceneControllerIntro.
        /// </summary>
        public static void Intro()
        {
            Level(CylaLin.LevelsSequence.GetPassableLevelsSequence()[0].sceneName);
            IntroLabel label = Object.Instantiate(Prefabs.introCanvas).GetComponent<IntroLabel>();

            GameObject flightScene = new GameObject("Flight Scene");
            flightScene.SetActive(false);
            IntroSceneFlight flight = flightScene.AddComponent<IntroSceneFlight>();
            flight.characterAnimatorController = IntroAnimator(flightScene, "Flight Chicken", flight);
            flight.uiAnimatorController = IntroAnimator(flightScene, "Flight UI", null);
            flight.sceneLight = Prefabs.Child(flightScene, "Flight Light");

            GameObject smashScene = new GameObject("Smash Scene");
            smashScene.SetActive(false);
            IntroSceneSmash smash = smashScene.AddComponent<IntroSceneSmash>();
            smash.characterAnimatorController = IntroAnimator(smashScene, "Smash Chicken", null);
            smash.faderAnimatorController = IntroAnimator(smashScene, "Fader", smash);
            smash.sceneLight = Prefabs.Child(smashScene, "Smash Light");
            smash.sceneCamera = Prefabs.Child(smashScene, "Smash Camera");
            smash.sceneFloor = Prefabs.Child(smashScene, "Floor");
            flight.OnFinished = smash.Initialize;
            flight.OnFinished += smash.Play;
            smash.OnFinished = label.OnIntroFinished;

            GameObject controllers = new GameObject("Scene Controller");
            SceneControllerIntro controller = controllers.AddComponent<SceneControllerIntro>();
            controller.sceneA = flightScene;
            controller.sceneB = smashScene;
            controller.animatedCamera = Prefabs.Child(flightScene, "Animated Camera");
            flightScene.SetActive(true);
            smashScene.SetActive(true);
            CallEventOnStart start = controllers.AddComponent<CallEventOnStart>();
            start.onStart.AddListener(flight.Initialize);
            start.onStart.AddListener(flight.Play);
        }

        /// <summary>An intro part's animator, still; when observed, its clip's end calls the observer.</summary>
        static Animator IntroAnimator(GameObject scene, string name, IntroScene observed)
        {
            GameObject go = Prefabs.Child(scene, name);
            Animator animator = go.AddComponent<Animator>();
            animator.enabled = false;
            if (observed != null)
            {
                go.AddComponent<IntroSceneObserver>().subscriber = observed;
                Engine.AttachAnimationEvent(go, Engine.DefaultState, "OnFinished");
            }
            return animator;
        }
    }
}
