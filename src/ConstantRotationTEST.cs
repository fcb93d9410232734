/*
 * Applies torque about negative z every frame. With deltaTime it is value times the frame time;
 * otherwise it is a fixed 15.
 */
using UnityEngine;

public class ConstantRotationTEST : MonoBehaviour {

	public bool deltaTime = false;
	public float value;

	public Rigidbody rb;

	private void Start() {
	}

	private void Update() {
		if ( deltaTime ) {
			rb.AddTorque( new Vector3(0 , 0,  -value * Time.deltaTime ) );
		} else {
			rb.AddTorque( new Vector3(0 , 0, -15) );
		}
	}
}
