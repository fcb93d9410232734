// Stand-in for Unity's Screen (UnityEngine): a fixed portrait size that the host may change.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }
}
