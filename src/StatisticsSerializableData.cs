/*
 * Holds a player's progress counters and flags: launches, finished levels, tutorial and rating
 * state, and unlock and notification flags for arcade and hardcore modes. Most state is reached
 * through pairs of methods sharing one name, where the no-argument overload reads and the
 * one-argument overload writes. The two threshold checks only read the finished-level count and
 * never set the unlock flags, so callers must flip those themselves.
 */
using System;
using UnityEngine;

[Serializable]
public class StatisticsSerializableData
{
    private int _amountOfLaunches;
    private bool _isTutorialWatched;
    private bool _isAppRated;
    private int _levelsFinishedCount;
    private int _rateAppShownAt;
    private bool _isArcadeModeUnlocked;
    private bool _isHardcoreModeUnlocked;
    private bool _isPlayerNotifiedAboutArcadeMode;
    private bool _isPlayerNotifiedAboutHardcoreMode;

    public bool IsAppRated
    {
        get { return _isAppRated; }
        set { _isAppRated = value; }
    }

    public int RateAppShownAt
    {
        get { return _rateAppShownAt; }
        set { _rateAppShownAt = value; }
    }

    /// <summary>
    /// A fresh record starts with launch count 1 and RateAppShownAt 1, so a first run already
    /// counts as one launch. Every flag starts false and no levels are finished.
    /// </summary>
    public StatisticsSerializableData()
    {
        _rateAppShownAt = 1;
        _amountOfLaunches = 1;
        _levelsFinishedCount = 0;
        _isTutorialWatched = false;
        _isAppRated = false;
        _isArcadeModeUnlocked = false;
        _isHardcoreModeUnlocked = false;
        _isPlayerNotifiedAboutArcadeMode = false;
        _isPlayerNotifiedAboutHardcoreMode = false;
    }

    /// <summary>
    /// True from six finished levels on: with 5 the test 5 &gt; 5 fails, with 6 it passes.
    /// </summary>
    public bool IsFinishedLevelsEnoughtForArcadeMode()
    {
        if (_levelsFinishedCount > 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True from two finished levels on, a lower bar than arcade mode: 1 fails, 2 passes.
    /// </summary>
    public bool IsFinishedLevelsEnoughtForHardcoreMode()
    {
        if (_levelsFinishedCount > 1)
        {
            return true;
        }
        return false;
    }

    public bool IsHardcoreModeUnlocked()
    {
        return _isHardcoreModeUnlocked;
    }

    public void IsHardcoreModeUnlocked(bool _isUnlocked)
    {
        _isHardcoreModeUnlocked = _isUnlocked;
    }

    public bool IsArcadeModeUnlocked()
    {
        return _isArcadeModeUnlocked;
    }

    public void IsArcadeModeUnlocked(bool _isUnlocked)
    {
        _isArcadeModeUnlocked = _isUnlocked;
    }

    public bool IsPlayerNotifiedAboutHardcoreMode()
    {
        return _isPlayerNotifiedAboutHardcoreMode;
    }

    public void IsPlayerNotifiedAboutHardcoreMode(bool _isNotified)
    {
        _isPlayerNotifiedAboutHardcoreMode = _isNotified;
    }

    public bool IsPlayerNotifiedAboutArcadeMode()
    {
        return _isPlayerNotifiedAboutArcadeMode;
    }

    public void IsPlayerNotifiedAboutArcadeMode(bool _isNotified)
    {
        _isPlayerNotifiedAboutArcadeMode = _isNotified;
    }

    public int GetLevelsFinishedCount()
    {
        return _levelsFinishedCount;
    }

    /// <summary>
    /// Stores the value as given with no range check; both threshold checks above read it directly.
    /// </summary>
    public void SetLevelsFinishedCount(int _value)
    {
        _levelsFinishedCount = _value;
    }

    public int GetAmountOfLaunches()
    {
        return _amountOfLaunches;
    }

    public void SetAmountOfLaunches(int _value)
    {
        _amountOfLaunches = _value;
    }

    public bool IsTutorialWatched()
    {
        return _isTutorialWatched;
    }

    public void IsTutorialWatched(bool _isWatched)
    {
        _isTutorialWatched = _isWatched;
    }
}
