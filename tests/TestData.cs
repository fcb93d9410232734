using System.IO;

namespace Game.Tests
{
    static class TestData
    {
        /// <summary>A new empty data folder for one world.</summary>
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
