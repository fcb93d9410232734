using UnityEngine;

/// <summary>
/// Carries the current game mode across scene loads, one instance at a time.
/// </summary>
public class GameModeMessage : MonoBehaviour
{
    public static GameModeMessage instance;

    public GameMode currentGameMode;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void DestroyMessage()
    {
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// AddComponent runs Awake at once. If a message already exists, the new object is removed and
    /// the old one gets the new mode.
    /// </summary>
    public static void Create(GameMode _mode)
    {
        new GameObject("Game Mode Message").AddComponent<GameModeMessage>();
        instance.currentGameMode = _mode;
    }
}
