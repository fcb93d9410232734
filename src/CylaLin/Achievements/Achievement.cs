namespace CylaLin.Achievements
{
    using UnityEngine;

    /// <summary>
    /// An achievement of the game service. Once earned it is saved in its own file, so it can be
    /// unlocked on the service again whenever the service connects.
    /// </summary>
    [CreateAssetMenu(fileName = "Achievement", menuName = "Achievements/Achievement")]
    public class Achievement : ScriptableObject
    {
        /// <summary>
        /// The achievement's id on the game service.
        /// </summary>
        public string id;
        public string filename;

        public void UnlockAndSave()
        {
            Save();
            Unlock();
        }

        public void UnlockIfAchieved()
        {
            if (IsAchieved())
            {
                Unlock();
            }
        }

        void Unlock()
        {
            GameService.instance.UnlockAchievement(id);
        }

        /// <summary>
        /// The file holds no data: that it exists means the achievement is earned.
        /// </summary>
        void Save()
        {
            Serializer.Serialize<AchievementSerializableData>(new AchievementSerializableData(), Application.persistentDataPath + "/" + filename);
        }

        bool IsAchieved()
        {
            return Serializer.IsFileExist(Application.persistentDataPath + "/" + filename);
        }
    }
}
