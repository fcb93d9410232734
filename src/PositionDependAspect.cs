/*
 * At start, places this object at the inspector vector for the device's aspect ratio, as a local
 * or world position depending on the local flag. Then it removes this component, so the position
 * is set only once.
 */
using UnityEngine;

public class PositionDependAspect : MonoBehaviour
{
    public bool local;
    /// <summary>
    /// Each vector is used exactly as set, so one left unset puts the object at the origin for that
    /// ratio.
    /// </summary>
    public Vector3 ratio_16x10;
    public Vector3 ratio_16x9;
    public Vector3 ratio_18x9;
    public Vector3 ratio_17x10;
    public Vector3 ratio_3x2;
    public Vector3 ratio_4x3;
    public Vector3 ratio_5x3;
    public Vector3 ratio_5x4;
    public Vector3 ratio_71x40;

    private void Start()
    {
        var aspectRatio = AspectRatio.GetAspectRatio();
        // An aspect ratio matching no case keeps the current position, local or world as set, which
        // is then reapplied.
        var vec = local ? transform.localPosition : transform.position;

        switch (aspectRatio)
        {
            case DeviceAspectRatio.ratio_16x10: vec = ratio_16x10; break;
            case DeviceAspectRatio.ratio_16x9: vec = ratio_16x9; break;
            case DeviceAspectRatio.ratio_18x9: vec = ratio_18x9; break;
            case DeviceAspectRatio.ratio_17x10: vec = ratio_17x10; break;
            case DeviceAspectRatio.ratio_3x2: vec = ratio_3x2; break;
            case DeviceAspectRatio.ratio_4x3: vec = ratio_4x3; break;
            case DeviceAspectRatio.ratio_5x3: vec = ratio_5x3; break;
            case DeviceAspectRatio.ratio_5x4: vec = ratio_5x4; break;
            case DeviceAspectRatio.ratio_71x40: vec = ratio_71x40; break;
        }

        if (local) transform.localPosition = vec;
        else transform.position = vec;

        // Removes only this component and not the game object, so later aspect changes are not
        // followed.
        Destroy(this);
    }
}
