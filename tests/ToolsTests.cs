using System;
using System.IO;
using System.Linq;
using CylaLin;
using CylaLin.GameEvents;
using CylaLin.GameEvents.Internal;
using Host;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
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

        static void Listen(GameObject holder, GameEvent gameEvent, params UnityAction[] responses)
        {
            EventListener listener = holder.AddComponent<EventListener>();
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

            // The arcade learning area: the checkpoint, the slowdown tutorial and the learning chicken.
            Engine.Start(TestData.NewFolder());
            GameEvent entered = ScriptableObject.CreateInstance<GameEvent>();
            GameEvent jumped = ScriptableObject.CreateInstance<GameEvent>();
            GameEvent slowed = ScriptableObject.CreateInstance<GameEvent>();
            GameObject character = null, checkpoint = null, advice = null, chicken = null;
            Engine.RegisterScene("Arcade Learning", () =>
            {
                Modules modules = new GameObject("Modules").AddComponent<Modules>();
                modules.facebookHolder = modules.adsManager = modules.servicesManager = modules.billingManager = Engine.Prefab("Blank");
                new GameObject("Mono Initializator").AddComponent<MonoInitializator>();
                new GameObject("Gameplay Data").AddComponent<GameplayData>();
                UnityEngine.Object.Instantiate(Prefabs.audioController);
                new GameObject("Procedures").AddComponent<Procedures>();
                new GameObject("Handles").AddComponent<Handles>();
                // Only the character's identity and time scale are read here.
                character = new GameObject("Character");
                character.AddComponent<PlayableCharacter>().enabled = false;
                checkpoint = new GameObject("Checkpoint");
                checkpoint.layer = 16;
                checkpoint.AddComponent<BoxCollider>().isTrigger = true;
                checkpoint.AddComponent<ArcadeLearningCheckpoint>().eventOnTriggered = entered;
                GameObject learning = new GameObject("Learning");
                ArcadeSlowdownTutorial tutorial = learning.AddComponent<ArcadeSlowdownTutorial>();
                advice = tutorial.adviceLabel = Prefabs.Child(learning, "Advice");
                advice.SetActive(false);
                ArcadeLearningChicken learningChicken = learning.AddComponent<ArcadeLearningChicken>();
                chicken = learningChicken.chickenObject = new GameObject("Learning Chicken");
                Listen(learning, entered, tutorial.OnEnter, learningChicken.ShowChicken);
                Listen(learning, jumped, tutorial.OnPlayerFirstJump);
                Listen(learning, slowed, tutorial.OnPlayerSlowdown);
            });
            Engine.Boot();
            Engine.Frame();
            Assert.False(chicken.activeSelf);

            Engine.Contact(character, checkpoint);
            Engine.Wait(0.5f);
            Assert.True(advice.activeSelf);
            Assert.Equal(0.2f, Time.timeScale);
            slowed.OnEvent();
            Assert.Equal(0.2f, Time.timeScale);
            jumped.OnEvent();
            slowed.OnEvent();
            Assert.Equal(1f, Time.timeScale);
            Engine.Wait(1f);
            Assert.True(chicken.activeSelf);

            Engine.Contact(character, checkpoint);
            Engine.Wait(0.5f);
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(Engine.exceptions);
        }
    }
}
