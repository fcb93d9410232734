/*
 * Static helpers that save and load StatisticsSerializableData in the file "stat" under
 * Application.persistentDataPath using CylaLin.Serializer; GetData only exposes the private Load.
 */
using UnityEngine;

public class PlayerStatistics
{
    public static string filename = "stat";

    public static void Save(StatisticsSerializableData _dataToSave)
    {
         // The separator is added here because this filename has no leading slash.
         CylaLin.Serializer.Serialize(_dataToSave, Application.persistentDataPath + "/" + filename);
    }

    static StatisticsSerializableData Load()
    {
        return CylaLin.Serializer.Deserialize<StatisticsSerializableData>(Application.persistentDataPath + "/" + filename);
    }

    public static StatisticsSerializableData GetData()
    {
        return Load();
    }
}
