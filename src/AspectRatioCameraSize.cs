using UnityEngine;

/// <summary>
/// This script allows you to set the properties of
/// your camera accordingly to the resolution of the
/// device runnning the game. It will always make the
/// screen width the same, leaving the height to be what
/// it needs to be according to the current aspect ratio
/// of the device screen size.
/// </summary>
[ExecuteInEditMode]
public class AspectRatioCameraSize : MonoBehaviour
{
    public bool autoStart;
    public bool editorTweak;

    void Start ()
    {
        if (autoStart) {
            TweakAndDestroy();
        }
    }

    void ProcessSize() {
        cam.orthographicSize = CalculatedSize();
    }

    public float CalculatedSize() {
        // Integer division would truncate, hence the casts; a zero screen height gives an infinite
        // ratio.
        float sc = (float)Screen.width / (float)Screen.height;
        // Keeps visible width constant: with desiredSize 9 on a 16:9 screen, orthographic size is
        // about 5.06.
        calculatedSize = desiredSize / sc;
        return calculatedSize;
    }

    public void TweakAndDestroy() {
        ProcessSize();
        // In edit mode the component stays so Update can keep resizing the camera.
        if (Application.isPlaying) {
            Destroy(this);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Only resizes outside play mode, and only when editorTweak is set.
        if (!Application.isPlaying && editorTweak) {
            ProcessSize();
        }
    }

    // the camera that should conform itself to the devices screen proper
    public Camera cam;

    // what we are trying to achive with our camera
    // for instance, if our camera is viewing space game from the side (i.e. scroller)
    // then we probably want to have a certain width to always be constant
    public float desiredSize;

    // the desired ratio... (let's always be honest about it!)
    public float desiredAspect;

    private float calculatedSize;
}
