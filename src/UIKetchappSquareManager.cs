using UnityEngine;

/// <summary>
/// Cross-promotion square of the Ketchapp SDK, whose stand-in serves no promotion. Showing is only
/// logged: no square appears, so nothing reports a promotion as ready.
/// </summary>
public class UIKetchappSquareManager : MonoBehaviour
{
    public static UIKetchappSquareManager instance;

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

    public void ShowSquare(Vector2 _position)
    {
        Debug.Log("Ketchapp: no cross-promo square to show at " + _position);
    }
}
