/*
 * Keeps the egg count as a string in one persistent object and mirrors it to a file under
 * persistentDataPath through Serializer. The first instance survives scene loads and loads the
 * file in Awake; any later duplicate is destroyed at once. Create builds the object on demand.
 * Only SpendEggs writes the file; AddEggs and SetEggs change memory only, so Save must follow them
 * to persist the value.
 */
using System;
using CylaLin;
using UnityEngine;

[Serializable]
public class EggsSerializableData
{
    public string value;
}

public class EggsStorage : MonoBehaviour
{
    public static EggsStorage instance;

    public string filename = "edata";
    string amount = "0";

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            Load();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    
    public void SpendEggs(int _eggsToSpend)
    {
        int _currentEggs = GetEggs();
        _currentEggs -= _eggsToSpend;
        SetEggs(_currentEggs);
        Save();
    }

    public int GetEggs()
    {
        int result = 0;

        // A value that fails to parse yields 0, because TryParse sets result to 0 on failure.
        int.TryParse(amount, out result);

        return result;
    }

    public void SetEggs(int _value)
    {
        amount = _value.ToString();
    }

    public void AddEggs(int _value)
    {
        int _currentEggs = GetEggs();
        _currentEggs += _value;
        // Clamps at zero: 3 eggs plus -5 stores 0, while SpendEggs subtracts without this clamp.
        if (_currentEggs < 0)
        {
            _currentEggs = 0;
        }
        SetEggs(_currentEggs);
    }

    public void Save()
    {
        EggsSerializableData _dataToSave = new EggsSerializableData
        {
            value = this.amount
        };

        Serializer.Serialize<EggsSerializableData>(_dataToSave, Application.persistentDataPath + "/" + filename);
    }

    public void Load()
    {
        EggsSerializableData _savedData = Serializer.Deserialize<EggsSerializableData>(Application.persistentDataPath + "/" + filename);

        if (_savedData != null)
        {
            this.amount = _savedData.value;
        }
        else
        {
            this.amount = "0";
        }
    }

    public static void Create()
    {
        if (instance == null)
        {
            GameObject storage = new GameObject("Eggs Storage");
            storage.AddComponent<EggsStorage>();
        }
    }
}
