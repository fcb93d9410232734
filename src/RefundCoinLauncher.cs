/*
 * On Start, registers the coin in GamblingAnimation's refundedCoins list, picks a random velocity,
 * applies it as a force scaled by multiplier, then adds a fixed spin.
 */
using UnityEngine;

public class RefundCoinLauncher : MonoBehaviour
{
	public Vector3 velocity;
	public Rigidbody rigidbodyComponent;

	public float multiplier;

	void Start()
	{
		AddToList();
		RandomizeVelocity();
		rigidbodyComponent.AddForce(velocity * multiplier);

		AddTorque();
	}

	void AddToList()
	{
		GamblingAnimation.instance.refundedCoins.Add(gameObject);
	}

	void RandomizeVelocity()
	{
		// Sideways between -1.2 and 1.2, always upward (1 to 1.5) and forward (0.5 to 1.5).
		velocity = new Vector3(Random.Range(-1.2f, 1.2f), Random.Range(1f, 1.5f), Random.Range(0.5f, 1.5f));
	}

	void AddTorque()
	{
		var torque = new Vector3(45, 45, 45);
		rigidbodyComponent.AddTorque(torque);
	}

	void Update()
	{

	}

	void OnDrawGizmos()
	{
		Gizmos.DrawLine(transform.position, transform.position + velocity);
	}
}
