/*
 * Serializable record with one experience count, stored in a single file under
 * Application.persistentDataPath through CylaLin.Serializer. Save overwrites that file, and
 * callers treat a null from Load as no data.
 */
using UnityEngine;

[System.Serializable]
public class PlayerExperienceData
{
    /// <summary>
    /// Starts with a slash because it is appended straight to persistentDataPath.
    /// </summary>
    public static string filename = "/exp";

    public int experience = 0;

    public static PlayerExperienceData Load()
    {
        return CylaLin.Serializer.Deserialize<PlayerExperienceData>(Application.persistentDataPath + filename);
    }


    public static void Save(PlayerExperienceData _dataToSave)
    {
        CylaLin.Serializer.Serialize<PlayerExperienceData>(_dataToSave, Application.persistentDataPath + filename);
    }

    public static PlayerExperienceData CreateData()
    {
        return new PlayerExperienceData { experience = 0};
    }
}
