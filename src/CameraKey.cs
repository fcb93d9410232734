/*
 * A serializable camera preset that sets a camera's local position and orthographic size.
 */
using UnityEngine;

[System.Serializable]
public class CameraKey
{
    public Vector3 position;
    public float size;

    public void ApplyToCamera(Camera _camera)
    {
        _camera.transform.localPosition = position;
        _camera.orthographicSize = size;
    }
}
