/*
 * Inspector-editable pairing of an achievement with a score value.
 */
using UnityEngine;
using CylaLin.Achievements;
[System.Serializable]
public class ScoreAchievement
{
    public Achievement achievement;
    public int score;
}
