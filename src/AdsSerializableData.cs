/*
 * Stores the no-ads purchase flag in a single file under the persistent data folder through the
 * Serializer.
 */
using UnityEngine;
using CylaLin;

[System.Serializable]
public class AdsSerializableData{
	public bool isNoAdsPurchased;

	/// <summary>
	/// The leading slash matters because the name is appended straight onto persistentDataPath with
	/// no separator.
	/// </summary>
	public static string filename = "/ads";

	public static AdsSerializableData Load() {
		return Serializer.Deserialize<AdsSerializableData>( Application.persistentDataPath + filename );
	}

	public static void Save( AdsSerializableData _dataToSave ) {
		Serializer.Serialize<AdsSerializableData>( _dataToSave, Application.persistentDataPath + filename );
	}
}
