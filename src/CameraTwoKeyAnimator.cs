using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a camera from the first key to the second: local position and orthographic size, over
/// duration seconds of game time.
/// </summary>
public class CameraTwoKeyAnimator : MonoBehaviour
{
    public Camera targetCamera;
    public CameraKey firstKey;
    public CameraKey secondKey;
    public float duration = 1.0f;

    /// <summary>
    /// A new call starts again from the first key.
    /// </summary>
    public void Animate()
    {
        StopAllCoroutines();
        StartCoroutine(CoroutineAnimate());
    }

    IEnumerator CoroutineAnimate()
    {
        CameraKey _key = new CameraKey();
        float t = 0.0f;

        while (t < 1.0f)
        {
            t += Time.deltaTime / duration;
            if (t > 1.0f)
            {
                t = 1.0f;
            }
            _key.position = Vector3.Lerp(firstKey.position, secondKey.position, t);
            _key.size = Mathf.Lerp(firstKey.size, secondKey.size, t);
            _key.ApplyToCamera(targetCamera);
            yield return null;
        }
    }
}
