/*
 * Keeps the saved experience count in the playerExperience parameter. Start loads it, creating and
 * saving a zero record on first run, then raises onExperienceCached. OnGettingExperience adds one
 * to the stored value, updates the parameter and saves, but isLocked allows this only once per
 * component instance. SaveDebugValue overwrites the file with any value and leaves the parameter
 * and the lock alone.
 */
using UnityEngine;

public class PlayerExperience : MonoBehaviour
{
    public IntParameter playerExperience;
    public CylaLin.GameEvents.GameEvent onExperienceCached;
    private bool isLocked = false;

    void Start()
    {
        CachePlayerExperience();
    }

    public void OnGettingExperience()
    {
        if (!isLocked)
        {
            // Reads the file again rather than using the parameter, so the increment builds on
            // what is stored; a missing file counts as 0 and results in 1.
            PlayerExperienceData _experienceData = GetData();
            _experienceData.experience += 1;
            playerExperience.value = _experienceData.experience;
            PlayerExperienceData.Save(_experienceData);
            isLocked = true;
            Debug.Log("PlayerExperience: OnGettingExperience");
        }
    }

    PlayerExperienceData GetData()
    {
        PlayerExperienceData data = PlayerExperienceData.Load();
        if (data == null)
        {
            data = new PlayerExperienceData();
        }
        return data;
    }

    public void SaveDebugValue(int _value)
    {
        PlayerExperienceData.Save(new PlayerExperienceData { experience = _value });
    }

    void CachePlayerExperience()
    {
        PlayerExperienceData _data = PlayerExperienceData.Load();
        if (_data == null)
        {
            _data = PlayerExperienceData.CreateData();
            PlayerExperienceData.Save(_data);
        }
 
        playerExperience.value = _data.experience;
        onExperienceCached.OnEvent();
        
    }
}
