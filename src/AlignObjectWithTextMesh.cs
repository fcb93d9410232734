using UnityEngine;

/// <summary>
/// Keeps an object (a coin icon) just after the end of a centred TextMesh label, whatever the
/// text's length. The label and the object share a parent; the text is as wide as its characters
/// times characterWidth (digit fonts have one width).
/// </summary>
public class AlignObjectWithTextMesh : MonoBehaviour
{
    public TextMesh textMesh;
    public Transform alignedObject;
    public float characterWidth = 0.5f;
    public float spacing = 0.2f;

    public void Align()
    {
        float _halfWidth = textMesh.text.Length * characterWidth * 0.5f;

        Vector3 _position = alignedObject.localPosition;
        _position.x = textMesh.transform.localPosition.x + _halfWidth + spacing;
        alignedObject.localPosition = _position;
    }
}
