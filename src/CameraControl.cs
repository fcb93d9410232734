/*
 * Keeps the most recently awakened instance in a static field and plays the named shake clips on
 * the assigned Animation.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public static CameraControl instance;

    public Animation shakingAnimation;

    void Awake()
    {
        instance = this;
    }

    public void ShakeCameraStrong()
    {
        shakingAnimation.Play("strong");
    }
    public void ShakeCameraWeak()
    {
        shakingAnimation.Play("weak");
    }
}
