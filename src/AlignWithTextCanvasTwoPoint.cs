using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves both a Text label and the UI object after it (an icon) so that the pair stays centred on
/// their parent's origin, whatever the text's length. The text is as wide as its characters times
/// characterWidth (digit fonts have one width).
/// </summary>
public class AlignWithTextCanvasTwoPoint : MonoBehaviour
{
    public Text text;
    public RectTransform alignedObject;
    public float characterWidth = 40f;
    public float objectWidth = 80f;
    public float spacing = 10f;

    public void Align()
    {
        float _textWidth = text.text.Length * characterWidth;
        float _left = -(_textWidth + spacing + objectWidth) * 0.5f;

        SetX(text.GetComponent<RectTransform>(), _left + _textWidth * 0.5f);
        SetX(alignedObject, _left + _textWidth + spacing + objectWidth * 0.5f);
    }

    void SetX(RectTransform _transform, float _x)
    {
        Vector2 _position = _transform.anchoredPosition;
        _position.x = _x;
        _transform.anchoredPosition = _position;
    }
}
