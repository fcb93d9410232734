/*
 * Forwards the zoom buttons to the EditorCamera singleton, which must already exist.
 */
using UnityEngine;

public class EditorCanvas : MonoBehaviour {

    public void OnBtnZoomOut()
    {
        EditorCamera.instance.ZoomOut();
    }

    public void OnBtnZoomIn()
    {
        EditorCamera.instance.ZoomIn();
    }
}
