// Stand-in for Unity's SceneManager (UnityEngine.SceneManagement): loads the scenes the host
// registered, at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            int i = World.activeScene;
            return new Scene { buildIndex = i, name = i >= 0 ? World.scenes[i].name : "" };
        }

        public static void LoadScene(string sceneName)
        {
            // Only an exact scene name matches here; Unity also accepts the scene's path.
            if (World.scenes.FindIndex(s => s.name == sceneName) < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            World.pendingScene = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= World.scenes.Count)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
                return;
            }
            World.pendingScene = World.scenes[sceneBuildIndex].name;
        }
    }
}
