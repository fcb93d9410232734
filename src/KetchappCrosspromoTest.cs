/*
 * Test screen that persists across scenes and shows the screen resolution. It moves a marker to
 * typed coordinates and asks the square manager to show its square at that marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class KetchappCrosspromoTest : MonoBehaviour
{
    public Text resolutionLabel;

    public InputField x, y;
    public GameObject indicator;
    public RectTransform point;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
	// Use this for initialization
	void Start ()
    {
        float _width = Screen.width;
        float _height = Screen.height;

        resolutionLabel.text = _width.ToString() + " x " + _height.ToString();
    }
	
    public void ShowSquare()
    {
        // Hidden here and shown again only through SetIndicatorReady.
        indicator.SetActive(false);
        UIKetchappSquareManager.instance.ShowSquare(point.anchoredPosition);
        
    }

    public void UpdatePointPosition()
    {
        float _x = 0f;
        float _y = 0f;

        // A failed parse leaves the value at 0, so empty or non-numeric input puts the point at
        // that axis's origin.
        float.TryParse(x.text, out _x);
        float.TryParse(y.text, out _y);

        point.anchoredPosition = new Vector2(_x, _y);
    }

    public void SetIndicatorReady()
    {
        indicator.SetActive(true);
    }
}
