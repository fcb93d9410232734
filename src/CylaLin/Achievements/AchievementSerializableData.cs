/*
 * Marks an empty class serializable so Unity can embed it in assets.
 */
namespace CylaLin.Achievements
{
    using UnityEngine;

    [System.Serializable]
    public class AchievementSerializableData
    {
    }
}
