using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// State of the round being played: score, taps, collisions, game speed, the last slow motion and
/// whether the hero is alive. One instance is kept across scene loads, so the high score and the
/// slow-motion cooldown carry over from one round to the next.
/// </summary>
public class GameplayData : MonoBehaviour
{
    public static GameplayData instance;

    public bool isHeroAlive = true;

    int score;
    int highScore;
    /// <summary>
    /// Counts down by one per jump, so a clean round ends with as many negative taps as points.
    /// </summary>
    int amountOfTaps;
    int collisionCount;
    float gameSpeed = 1.0f;
    bool isSlomoUsed;
    float slomoLastUseTime;
    string sceneName;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            // The scene this data was made in: a passable level played without a level summary
            // is replayed from it.
            sceneName = SceneManager.GetActiveScene().name;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Start of an endless round: counters back to zero, the hero alive, and the high score read
    /// from the level's file.
    /// </summary>
    public void ResetValues()
    {
        score = 0;
        amountOfTaps = 0;
        collisionCount = 0;
        isHeroAlive = true;
        LoadHighScore();
    }

    /// <summary>
    /// Without a level summary, or before the level's file exists, the high score in memory is
    /// kept. A file without a high score gives 0.
    /// </summary>
    void LoadHighScore()
    {
        if (LevelSummaryMessage.instance != null)
        {
            EndlessLevelSerializableData _data = EndlessLevelSerializableData.Load(LevelSummaryMessage.instance.summary.filename);
            if (_data != null)
            {
                int.TryParse(_data.highscore, out highScore);
            }
        }
    }

    public int GetScore()
    {
        return score;
    }

    public void SetScore(int _score)
    {
        score = _score;
    }

    public string GetScoreAsString()
    {
        return score.ToString();
    }

    public int GetHighScore()
    {
        return highScore;
    }

    public void SetHighScore(int _score)
    {
        highScore = _score;
    }

    public string GetHighScoreAsString()
    {
        return highScore.ToString();
    }

    public void DecreaseAmountOfTaps()
    {
        amountOfTaps--;
    }

    public int GetNegativeAmountOfTaps()
    {
        return amountOfTaps;
    }

    public void SetCollisionCount(int _count)
    {
        collisionCount = _count;
    }

    public float GetGameSpeed()
    {
        return gameSpeed;
    }

    public void SetGameSpeed(float _speed)
    {
        gameSpeed = _speed;
    }

    public void ResetGameSpeed()
    {
        gameSpeed = 1.0f;
    }

    public void SetSlomoLastUseTime()
    {
        isSlomoUsed = true;
        slomoLastUseTime = Time.unscaledTime;
    }

    /// <summary>
    /// Real time since the last slow motion; before the first one it is as long as can be, so the
    /// first slow motion is always available.
    /// </summary>
    public TimeSpan GetSlomoTimeSpan()
    {
        if (!isSlomoUsed)
        {
            return TimeSpan.MaxValue;
        }

        return TimeSpan.FromSeconds(Time.unscaledTime - slomoLastUseTime);
    }

    public string GetSceneName()
    {
        return sceneName;
    }
}
