/*
 * Forwards the world position of the point transform to the background system, on Start when
 * buildOnStart is set, or whenever AddPoint is called.
 */
using UnityEngine;

public class ProceduralBackgroundController : MonoBehaviour
{
    public ProceduralBackgroundSystem system;
    public Transform point;

    public bool buildOnStart;

    void Start()
    {
        if (buildOnStart)
            AddPoint();
    }

    public void AddPoint()
    {
        system.AddPoint (point.position);
    }
}
