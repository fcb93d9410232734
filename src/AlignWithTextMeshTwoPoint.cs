using UnityEngine;

/// <summary>
/// Moves both a TextMesh label and the object after it (an icon) so that the pair stays centred
/// on their parent's origin, whatever the text's length. The text is as wide as its characters
/// times characterWidth (digit fonts have one width).
/// </summary>
public class AlignWithTextMeshTwoPoint : MonoBehaviour
{
    public TextMesh textMesh;
    public Transform alignedObject;
    public float characterWidth = 0.5f;
    public float objectWidth = 1.0f;
    public float spacing = 0.2f;

    public void Align()
    {
        float _textWidth = textMesh.text.Length * characterWidth;
        float _left = -(_textWidth + spacing + objectWidth) * 0.5f;

        SetX(textMesh.transform, _left + _textWidth * 0.5f);
        SetX(alignedObject, _left + _textWidth + spacing + objectWidth * 0.5f);
    }

    void SetX(Transform _transform, float _x)
    {
        Vector3 _position = _transform.localPosition;
        _position.x = _x;
        _transform.localPosition = _position;
    }
}
