// Stand-in for Unity's Application (UnityEngine): a desktop player whose data folder the host sets.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";
        public static int targetFrameRate = -1;
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>The device's language: English unless the host sets another.</summary>
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            World.quit = true;
        }
    }
}
