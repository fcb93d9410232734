/*
 * Holds a character's purchased flag and reads or writes it through CylaLin.Serializer, using a
 * file named by the caller inside Application.persistentDataPath.
 */
using UnityEngine;

[System.Serializable]
public class CharacterSerializableData
{
    public bool _isPurchased;

	public static CharacterSerializableData Load(string _filename)
	{
		return CylaLin.Serializer.Deserialize<CharacterSerializableData> (Application.persistentDataPath + "/" + _filename);
	}
		
	public static void Save(CharacterSerializableData _dataToSave, string _filename)
	{
		CylaLin.Serializer.Serialize<CharacterSerializableData> (_dataToSave, Application.persistentDataPath + "/" + _filename);
	}
}
