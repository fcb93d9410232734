/*
 * Stores the music and sound-effect flags in one file under the app's persistent data path; Load
 * reads it and Save writes it, both through Serializer.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class AudioSerializableData {
	public bool isMusicEbabled;
	public bool isSfxEnabled;

	public static string filename = "/audio";

	public static AudioSerializableData Load() {
		return Serializer.Deserialize<AudioSerializableData>( Application.persistentDataPath + filename );
	}

	public static void Save( AudioSerializableData _dataToSave ) {
		Serializer.Serialize<AudioSerializableData>( _dataToSave, Application.persistentDataPath + filename );
	}
}
