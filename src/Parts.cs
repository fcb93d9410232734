/*
 * Gives every listed rigidbody the same force and the same change in spin around its own local
 * axes.
 */
using UnityEngine;

public class Parts : MonoBehaviour 
{
	public Rigidbody[] parts;

	public void Init(Vector3 position, Vector3 force, Vector3 angularVelocity)
	{
		foreach (Rigidbody part in parts) 
		{
			part.AddForce (force);
			part.AddRelativeTorque (angularVelocity, ForceMode.VelocityChange);
		}
	}

}
