/*
 * Keeps the wealth amount as a string and saves or loads it through Serializer as a file named by
 * filename under the persistent data path.
 */
using System;
using CylaLin;

[Serializable]
public class WealthSerializableData
{
    public static string filename = "/wealth";

    string wealth;

    public int GetWealth()
    {
        int value = 0;
        // TryParse sets value to 0 on failure, so unparsable or null text yields 0.
        int.TryParse(wealth, out value);

        return value;
    }

    public void SetWealth(int _value)
    {
        wealth = _value.ToString();
    }

    public static WealthSerializableData Load()
    {
        return Serializer.Deserialize<WealthSerializableData>(UnityEngine.Application.persistentDataPath + WealthSerializableData.filename);
    }

    public static void Save(WealthSerializableData _dataToSave)
    {
        Serializer.Serialize<WealthSerializableData>(_dataToSave, UnityEngine.Application.persistentDataPath + WealthSerializableData.filename);
    }
}
