// Stand-in for Unity's Scene (UnityEngine.SceneManagement): the loaded scene's name and build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }
}
