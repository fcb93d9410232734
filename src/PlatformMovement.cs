/*
 * Moves this object along its own x axis at four units per second.
 */
using UnityEngine;

public class PlatformMovement : MonoBehaviour
{
    public Rigidbody rb;

    void Start()
    {

    }

    void Update()
    {
        transform.Translate(Time.deltaTime * 4, 0, 0);
    }
}
