/*
 * A singleton that persists across scene loads and offers leaderboard, score and achievement
 * calls. Create builds it on demand when no instance exists, and Awake resolves any duplicates.
 */
using UnityEngine;

public class GameService : MonoBehaviour {
    public static GameService instance;

    void Awake() {
        Singleton();
        InitializeClient();
    }

    /// <summary>
    /// The first instance claims the static slot and is kept across scene loads. Any later copy is
    /// destroyed immediately, so calling Create twice or placing a copy in a scene still leaves one
    /// object.
    /// </summary>
    void Singleton() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            DestroyImmediate(gameObject);
        }
    }

    void InitializeClient() {
        
    }

    public static void Create() {
        if (instance == null) {
            GameObject _gameServiceObj = new GameObject();
            _gameServiceObj.AddComponent<GameService>();
            _gameServiceObj.name = "GameService";
        }
    }

    public void Connect() {

    }

    /// <summary>
    /// This always reports false, so callers see the service as not connected.
    /// </summary>
    public bool IsConnected() {
        return false;
    }

    public void Disconnect() {

    }

    public void OpenLeaderboardByID(string _id) {

    }

    public void PostScores(string _leaderboardId, int _value) {

    }

    public void OpenAchievements() {

    }

    public void UnlockAchievement(string _achievementId) {

    }

    public void ResetAchievements() {

    }
}
