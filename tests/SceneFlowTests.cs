/*
 * Checks that a scene switch first disables the current scene's controls and loads the target only
 * after a delay. It also checks that the pause popup's switch from the intro releases the intro's
 * scene references before the game-mode scene loads. All input goes through the host's Press and
 * Command with output thrown away.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class SceneFlowTests
    {
        [Fact]
        public void SwitchSceneTellsTheSceneControllersThenLoadsTheMappedScene()
        {
            GameHost.Start(TestData.NewFolder());
            SceneManager.LoadScene("PassableLevelsStore");
            Engine.Wait(0.5f);
            GameObject touchListener = GameObject.Find("Touch Listener");
            // The first card's Play switches to the characters store.
            Assert.True(GameHost.Press("Play", TextWriter.Null));
            Engine.Frame();
            // One frame after the press, the touch listener is already off while the store scene
            // is still active; the characters store follows half a second later.
            Assert.False(touchListener.activeSelf);
            Assert.Equal("PassableLevelsStore", SceneManager.GetActiveScene().name);
            Engine.Wait(0.5f);
            Assert.Equal("ItemsStore", SceneManager.GetActiveScene().name);

            // The intro over the first level: the pause popup's switch frees the intro's scenes first.
            GameHost.Command("load Intro", TextWriter.Null);
            Engine.Wait(0.5f);
            SceneControllerIntro intro = Object.FindObjectOfType<SceneControllerIntro>();
            GameHost.Command("press Pause", TextWriter.Null);
            GameHost.Command("press Main Menu", TextWriter.Null);
            Engine.Wait(0.5f);
            // The intro's sceneA and sceneB are cleared by the time the game-mode scene is active.
            Assert.Null(intro.sceneA);
            Assert.Null(intro.sceneB);
            Assert.Equal("GameMode scene", SceneManager.GetActiveScene().name);
            Assert.Empty(Engine.exceptions);
        }
    }
}
