/*
 * Spins the object about its local Z axis at speed degrees per second.
 */
using UnityEngine;

public class RotationGameObject : MonoBehaviour
{
    public float speed;

    void Update()
	{
		transform.Rotate(0, 0, Time.deltaTime * speed);
	}
}
