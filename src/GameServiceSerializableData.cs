/*
 * Stores whether game services should log in on start, reading and writing the whole object to one
 * file in persistent storage.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class GameServiceSerializableData {
    public bool enableLoginOnStart;  

    /// <summary>
    /// Needs its leading slash because it is appended straight onto the data path.
    /// </summary>
    public static string filename = "/google_gs";

    public static GameServiceSerializableData Load() {
        return Serializer.Deserialize<GameServiceSerializableData>(Application.persistentDataPath + filename);
    }

    public static void Save(GameServiceSerializableData _dataToSave) {
        Serializer.Serialize<GameServiceSerializableData>(_dataToSave, Application.persistentDataPath + filename);
    }
}
