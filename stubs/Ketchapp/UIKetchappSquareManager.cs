// Stand-in for the promo SDK's cross-promo square: showing is only logged; no square appears, so
// nothing reports a promotion as ready.
using UnityEngine;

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
        Debug.Log("Promo SDK: no cross-promo square to show at " + _position);
    }
}
