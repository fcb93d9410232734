// Stand-in for Unity's QualitySettings (UnityEngine): Unity's six default quality levels; the level is
// kept, nothing changes in rendering.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static readonly string[] levelNames = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };

        /// <summary>Starts at "Ultra", Unity's default level for desktop players.</summary>
        static int level = 5;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            if (index < 0) index = 0;
            if (index > levelNames.Length - 1) index = levelNames.Length - 1;
            level = index;
        }

        public static void IncreaseLevel(bool applyExpensiveChanges = false)
        {
            SetQualityLevel(level + 1);
        }

        public static void DecreaseLevel(bool applyExpensiveChanges = false)
        {
            SetQualityLevel(level - 1);
        }
    }
}
