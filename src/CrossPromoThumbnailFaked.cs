/*
 * Keeps a single persistent marker and moves its RectTransform to the given coordinates; Remove
 * destroys it.
 */
using UnityEngine;


public class CrossPromoThumbnailFaked : MonoBehaviour 
{
	public static CrossPromoThumbnailFaked instance = null;

    public RectTransform point;

    void Awake()
    {
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			DestroyImmediate(gameObject);
		}
    }

    // Use this for initialization
    public void Initialize (Vector2 screenSpaceCoordinates) 
    {
        // The coordinates are set as anchoredPosition, so they are relative to point's anchors.
        point.anchoredPosition = screenSpaceCoordinates;
	}
	
    public void Remove()
    {
        Destroy(this.gameObject);
    }
}
