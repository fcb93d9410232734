/*
 * While the mouse button is held, horizontal input turns a pivot to set a launch angle between 0
 * and 66. On release the character is moved to the launch pivot, made dynamic and pushed by a
 * force and torque scaled by that angle, and then the launcher deactivates itself.
 */
using UnityEngine;

public class CharacterLauncherSpring : MonoBehaviour {

    public Transform rotationalPivot;
    float angle;

    public PlayableCharacter playerComponent;
    public Rigidbody playerPhysics;
    public Transform launchingPivot;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(Input.GetMouseButton(0))
        {
            Springing();
        }

        if(Input.GetMouseButtonUp(0))
        {
            Debug.Log("Launch!");
            LaunchPlayer();
        }
	}

    void Springing()
    {
        // Each held frame subtracts a tenth of the horizontal axis, so full right input lowers the
        // angle by 0.1 per frame.
        angle += (-Input.GetAxis("Horizontal"))/10;
        Debug.Log(angle);

        if (angle > 66f)
            angle = 66f;

        if (angle < 0)
            angle = 0;
        rotationalPivot.transform.eulerAngles = new Vector3(0, 0, angle);
    }

    void LaunchPlayer()
    {
        playerComponent.gameObject.SetActive(true);

        playerPhysics.transform.position = launchingPivot.position;
        playerPhysics.transform.rotation = launchingPivot.rotation;

        playerPhysics.isKinematic = false;
        launchingPivot.gameObject.SetActive(false);

        // At the 66-degree cap the force becomes (1980, 3300, 0) and the torque around z becomes
        // -2640.
        Vector3 launchingForce = new Vector3(30, 50, 0);

        playerPhysics.AddForce(launchingForce * angle);
        playerPhysics.AddTorque(new Vector3(0, 0, -angle * 40));

        this.gameObject.SetActive(false);
    }
}
