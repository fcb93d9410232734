/*
 * Serializable record of an endless level's unlock flag and highscore string, with static helpers
 * that read and write it by file name under persistentDataPath.
 */
using System;
using CylaLin;

[Serializable]
public class EndlessLevelSerializableData
{
    public bool isUnlocked;
    public string highscore;

    public static EndlessLevelSerializableData Load(string _filename)
    {
        return Serializer.Deserialize<EndlessLevelSerializableData>(UnityEngine.Application.persistentDataPath + "/" + _filename);
    }

    public static void Save(EndlessLevelSerializableData _dataToSave, string _filename)
    {
        Serializer.Serialize<EndlessLevelSerializableData>(_dataToSave, UnityEngine.Application.persistentDataPath + "/" + _filename);
    }
}
