using System.IO;
using System.Runtime.CompilerServices;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    static class TestData
    {
        /// <summary>No test reaches the address written in SDKManager: tests without a config server
        /// of their own point it at a closed port of this machine.</summary>
        [ModuleInitializer]
        internal static void PointAdConfigAtThisMachine()
        {
            SDKManager.configUrl = "http://127.0.0.1:9/Nativegame/Get";
        }

        /// <summary>A new empty data folder for one world.</summary>
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>From the title, past the daily reward, into the level of that index through its
        /// item in the title's levels menu.</summary>
        public static void PlayFromLevelsMenu(int index)
        {
            Engine.Wait(1f);
            Press("Collect");
            Engine.Wait(1f);
            Press("Levels");
            Engine.Wait(1f);
            Press(CylaLin.LevelsSequence.GetPassableLevelsSequence()[index].sceneName);
            Engine.Wait(1f);
        }

        /// <summary>Presses the showing button of that name, as the host's press command does, and runs a frame.</summary>
        public static void Press(string button)
        {
            Assert.True(GameHost.Press(button, TextWriter.Null), button);
            Engine.Frame();
        }
    }
}
