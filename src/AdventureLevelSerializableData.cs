/*
 * Per-level save record holding whether the level is open and how many stars were won. It is
 * stored in a file under the app's persistent data path, so Load must be given the same file name
 * that Save wrote.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class AdventureLevelSerializableData
{
	public bool isUnlocked;
	public int starsAchieved;

	public static AdventureLevelSerializableData Load(string _filename)
	{
		return Serializer.Deserialize<AdventureLevelSerializableData> (Application.persistentDataPath + "/" + _filename);
	}

	public static void Save(AdventureLevelSerializableData _dataToSave, string _filename)
	{
		Serializer.Serialize<AdventureLevelSerializableData> (_dataToSave, Application.persistentDataPath + "/" + _filename);
	}

}
