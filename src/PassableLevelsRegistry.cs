/*
 * Keeps a fixed ordered list of level names and looks up levels by index or by the level that
 * comes next.
 */
using UnityEngine;

public static class PassableLevelsRegistry 
{
    static string[] PassableLevels = new string[]
    {
        "PassableLevel01",
        "PassableLevel02",
        "PassableLevel03",
        "PassableLevel04",
        "PassableLevel05"
    };

    public static string GetLevelByIndex(int _index)
    {
        // If the index is at or past the end of the list, the method returns null instead of a
        // name.
        if (_index < PassableLevels.Length)
            return PassableLevels[_index];
        else
            return null;
    }

    /// <summary>
    /// Returns null both for the last level and for an unknown name. For example, "PassableLevel04"
    /// gives "PassableLevel05", and "PassableLevel05" gives null.
    /// </summary>
    public static string GetNextPassableLevel(string _current_level_name)
    {
        for (int i = 0; i < PassableLevels.Length; i++)
        {
            if (PassableLevels[i] == _current_level_name)
            {
                if ((i + 1) < PassableLevels.Length)
                    return PassableLevels[i + 1];
                else
                    return null;
            }
        }
        return null;
    }

    public static int GetLevelsLength()
    {
        return PassableLevels.Length;
    }
}
