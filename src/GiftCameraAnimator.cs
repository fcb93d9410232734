/*
 * Moves the gift camera between two keys of position and orthographic size. Awake snaps it to key
 * 1, and Animate interpolates linearly to key 2.
 */
using UnityEngine;
using System.Collections;

public class GiftCameraAnimator : MonoBehaviour {

    public Camera giftCamera;

    public Vector3 key1Position;
    public float key1Zoom;

    public Vector3 key2Position;
    public float key2Zoom;

    public void Animate() {
        StartCoroutine(Animating_Coroutine());
    }

    void Awake() {
        KeyApply(key1Position, key1Zoom);
    }

    IEnumerator Animating_Coroutine() {
        Vector3 _deltaPos = key2Position - key1Position;
        float _deltaZoom = key2Zoom - key1Zoom;

        float _t = 0;

        while(_t < 1) {
            // Progress rises by 6 per second and is clamped at 1, so the move takes about 1/6 of a
            // second and lands exactly on key 2.
            _t = Mathf.Min(_t + Time.deltaTime * 6, 1);

            KeyApply(key1Position + _deltaPos * _t, key1Zoom + _deltaZoom * _t);

            yield return null;
        }

        yield return null;
    }

    void KeyApply(Vector3 _position, float _zoom) {
        giftCamera.transform.position = _position;
        giftCamera.orthographicSize = _zoom;
    }
}
