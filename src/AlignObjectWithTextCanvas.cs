using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a UI object (a coin icon) just after the end of a centred Text label, whatever the
/// text's length. The label and the object share a parent; the text is as wide as its characters
/// times characterWidth (digit fonts have one width).
/// </summary>
public class AlignObjectWithTextCanvas : MonoBehaviour
{
    public Text text;
    public RectTransform alignedObject;
    public float characterWidth = 40f;
    public float spacing = 10f;

    public void Align()
    {
        float _halfWidth = text.text.Length * characterWidth * 0.5f;
        RectTransform _textTransform = text.GetComponent<RectTransform>();

        Vector2 _position = alignedObject.anchoredPosition;
        _position.x = _textTransform.anchoredPosition.x + _halfWidth + spacing;
        alignedObject.anchoredPosition = _position;
    }
}
