using UnityEngine;

/// <summary>
/// The first instance to wake becomes the static instance, and later ones leave it unchanged.
/// </summary>
public class PlayGamesButton : MonoBehaviour
{
    public static PlayGamesButton instance;

    private void Awake()
    {
        Singleton();
    }

    private void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
