// Stand-in for Unity's Resources (UnityEngine): there are no loaded assets to unload.
namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Unity answers an AsyncOperation; the game ignores it, so nothing is answered here.</summary>
        public static void UnloadUnusedAssets()
        {
        }
    }
}
