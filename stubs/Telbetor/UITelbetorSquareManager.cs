// Stand-in for a promo SDK's cross-promo square: fetching and showing are only logged; no square
// appears, so nothing reports a promotion as shown.
using UnityEngine;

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
        Debug.Log("Promo SDK: no cross-promo square to fetch");
    }

    public void ShowSquare(Vector2 _position)
    {
        Debug.Log("Promo SDK: no cross-promo square to show at " + _position);
    }
}
