using UnityEngine;

public delegate void ServicesManagerDelegate();

/// <summary>
/// Front for leaderboards and achievements, kept across scene loads. It works through GameService,
/// which it creates, and answers each Connect at once through onConnected or onConnectionFailed.
/// </summary>
public class ServicesManager : MonoBehaviour
{
    public static ServicesManager instance;

    public string leaderboardId;

    public ServicesManagerDelegate onConnected;
    public ServicesManagerDelegate onConnectionFailed;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            GameService.Create();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// The outcome is saved as the sign-in-at-start choice, so a failed connection turns auto login
    /// off. On success the saved achievements are unlocked before the listeners run.
    /// </summary>
    public void Connect()
    {
        GameService.instance.Connect();

        bool _connected = IsConnected();
        SaveAutoLogin(_connected);

        if (_connected)
        {
            if (AchievementsManager.instance != null)
            {
                AchievementsManager.instance.OnServicesConnected();
            }

            if (onConnected != null)
            {
                onConnected();
            }
        }
        else
        {
            if (onConnectionFailed != null)
            {
                onConnectionFailed();
            }
        }
    }

    public bool IsConnected()
    {
        return GameService.instance.IsConnected();
    }

    /// <summary>
    /// False until a connection has been saved as the choice (no file yet).
    /// </summary>
    public bool IsAutoLoginEnabled()
    {
        GameServiceSerializableData _data = GameServiceSerializableData.Load();
        return _data != null && _data.enableLoginOnStart;
    }

    public void PostHighscore(int _score)
    {
        GameService.instance.PostScores(leaderboardId, _score);
    }

    public void ShowLeaderboards()
    {
        GameService.instance.OpenLeaderboardByID(leaderboardId);
    }

    public void ShowAchievements()
    {
        GameService.instance.OpenAchievements();
    }

    void SaveAutoLogin(bool _enabled)
    {
        GameServiceSerializableData _data = new GameServiceSerializableData();
        _data.enableLoginOnStart = _enabled;
        GameServiceSerializableData.Save(_data);
    }
}
