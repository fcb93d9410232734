using UnityEngine;

/// <summary>
/// Cross-promotion square of the Telbetor SDK, which this build does not carry. Fetching and
/// showing are only logged: no square appears, so nothing reports a promotion as shown.
/// </summary>
public class UITelbetorSquareManager : MonoBehaviour
{
    public static UITelbetorSquareManager instance;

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

    public void FetchSquare()
    {
        Debug.Log("Telbetor: no cross-promo square to fetch");
    }

    public void ShowSquare(Vector2 _position)
    {
        Debug.Log("Telbetor: no cross-promo square to show at " + _position);
    }
}
