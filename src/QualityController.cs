/*
 * Samples the frame rate four times a second while gameplay runs at normal speed, and on
 * ProcessQuality steps the Unity quality level up or down from the average. OnRoundStart switches
 * sampling on and StopGathering switches it off. The instance persists across scene loads, so its
 * sums and per-level records carry between rounds. fpsOfLevel keeps the last average measured on
 * each level, and IncreaseQualityLevel uses it to avoid returning to a level that ran below 45
 * fps.
 */
using UnityEngine;

public class QualityController : MonoBehaviour
{
    public static QualityController instance;

    /// <summary>
    /// Running sum and count of quarter-second samples. ResetValues never clears them, so the
    /// average covers every round since the quality level last changed.
    /// </summary>
    public float _totalFps = 0;
    public int _totalValues = 0;
    
    /// <summary>
    /// cached frames per seconds on every quality level
    /// </summary>
    public float[] fpsOfLevel;

    int _frameCount;
    float _dt;
    float _fps;
    float _updateRate;

    bool _isGatheringEnabled;

    public int qualityLevel;

    public void StopGathering ()
    {
        _isGatheringEnabled = false;
    }

    public void ProcessQuality()
    {
        int _level = QualitySettings.GetQualityLevel ();
        // With no samples the average is 0/0, which is NaN; both comparisons below then fail and
        // the level stays, though NaN is still stored for this level.
        float averageFps = GetAverageFps ();
        RememberFpsOfCurrentLevel (averageFps);

        // Below 52 fps tries a step down, above 59 a step up, and 52 to 59 keeps the level.
        if (averageFps < 52)
            DecreaseQualityLevel (averageFps);
        else
            if (averageFps > 59f)
                IncreaseQualityLevel (averageFps);

        // A new level starts its own average, so each level's stored fps is measured on it alone.
        if (QualitySettings.GetQualityLevel () != _level)
        {
            _totalFps = 0;
            _totalValues = 0;
        }
    }

    void RememberFpsOfCurrentLevel(float _fps)
    {
        fpsOfLevel [QualitySettings.GetQualityLevel ()] = _fps;
    }
    
    float GetAverageFps()
    {
        return _totalFps / _totalValues;
    }

    float EmulateAverageFps()
    {
        switch (QualitySettings.GetQualityLevel())
        {
            case 0: return 48;
            case 1: return 45;
            case 2: return 40;
            case 3: return 35;
            case 4: return 30;
            case 5: return 25;
            default:    return _totalFps / _totalValues;
        }
    }

    void DecreaseQualityLevel (float _averageFps)
    {
        if (QualitySettings.GetQualityLevel () > 1)
        {
            // Levels 0 and 1 are never lowered. Level 2 drops only at 45 fps or less, so 48 keeps
            // it and 44 drops it, while level 3 and above always drop.
            if (QualitySettings.GetQualityLevel() >= 3 || !(_averageFps > 45))
                QualitySettings.DecreaseLevel ();
        }
    }

    void IncreaseQualityLevel (float _averageFps)
    {
        int currentQuality = QualitySettings.GetQualityLevel ();
        // A recorded fps below 45 on the next level blocks the step. For example, at level 2 with
        // level 3 recorded at 40, nothing changes, whereas an unrecorded 0 allows the step.
        if (currentQuality < fpsOfLevel.Length - 1)
        {
            float fpsOnNextLevel = fpsOfLevel [currentQuality + 1];
            if (fpsOnNextLevel != 0) // means we played on that level
            {
                if (fpsOnNextLevel < 45)
                    return;
            }
        }
        QualitySettings.IncreaseLevel ();
    }

    public int GetQualityLevel ()
    {
        return QualitySettings.GetQualityLevel();
    }
    
    void Awake ()
    {
        Singleton ();
        InitializeFpsOfLevels ();
    }

    void Singleton ()
    {
        // The first instance survives scene loads and starts sampling at once; any later one is
        // destroyed.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad (gameObject);
            OnRoundStart ();
        }
        else
            DestroyImmediate (this.gameObject);
    }

    public void OnRoundStart()
    {
        ResetValues();
        SetQualityLabel();
    }

    void ResetValues()
    {
        _isGatheringEnabled = true;
        _frameCount = 0;
        _dt = 0.0f;
        _fps = 0.0f;
        // A sample closes once more than 0.25 seconds have passed.
        _updateRate = 4.0f;  // 4 updates per sec.
    }

    void SetQualityLabel ()
    {
        string text = string.Empty;
        
        switch (QualitySettings.GetQualityLevel())
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
        }

        qualityLevel = QualitySettings.GetQualityLevel ();
    }
    
    void InitializeFpsOfLevels()
    {
        fpsOfLevel = new float[6];
    }

    void Update()
    {
        GatherSessionFps ();
    }

    void GatherSessionFps()
    {
        // Warped frames are skipped because game speed must be exactly 1.0.
        if (_isGatheringEnabled && GameplayData.instance.GetGameSpeed () == 1.0f)
        {
            _frameCount++;
            _dt += Time.deltaTime;
            if (_dt > 1.0f / _updateRate)
            {
                // For example, 16 frames over 0.26 seconds gives about 61.5 fps.
                _fps = _frameCount / _dt;
                _frameCount = 0;
                // The next window starts afresh: carrying the overshoot would count the last
                // frame's time twice, and 60 fps would measure 56.
                _dt = 0.0f;

                _totalFps += _fps;
                _totalValues++;
            }
        }
    }
}
