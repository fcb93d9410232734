/*
 * Reusable falling egg that breaks into two shell pieces and a liquid splat. Awake creates the
 * pieces once and hides them along with the egg; SpawnAndDrop places and launches the egg, and its
 * first hit on layer 0 swaps it for the pieces. The isCracked flag allows one crack per drop until
 * SpawnAndDrop clears it.
 */
using UnityEngine;
using CylaLin;

public class FallingEgg : MonoBehaviour {

    public Renderer eggRenderer;
    
    public Rigidbody eggCrack1;
    public Rigidbody eggCrack2;
    public GameObject eggLiquid;

	public Rigidbody rb;

	bool isCracked = false;

	Rigidbody _crack01Rigidbody;
	Rigidbody _crack02Rigidbody;

    GameObject _liquidObject;

    public Material materialShaded;
    public Material materialUnlit;

    MeshRenderer _crack01Renderer;
    MeshRenderer _crack02Renderer;
    MeshRenderer _liquidRenderer;

	void Awake ()
    {
		InstantiateObjects ();
		Sleep ();
        SleepParts ();
	}

	void InstantiateObjects ()
    {
        // Pieces are created once at the egg's spot and reused on each crack.
        _crack01Rigidbody = Instantiate (eggCrack1, transform.position, transform.rotation);
		_crack02Rigidbody = Instantiate (eggCrack2, transform.position, transform.rotation);
        _liquidObject = Instantiate (eggLiquid, transform.position, Quaternion.identity);
	}

	void Sleep ()
    {
		// Freezes the body and hides the mesh but leaves the GameObject active, so it can be
		// dropped again.
		rb.isKinematic = true;
        eggRenderer.enabled = false;
    }

    void SleepParts()
    {
        _crack01Rigidbody.isKinematic = true;
        _crack01Rigidbody.gameObject.SetActive(false);

        _crack02Rigidbody.isKinematic = true;
        _crack02Rigidbody.gameObject.SetActive(false);

        _liquidObject.SetActive(false);
    }

	public void SpawnAndDrop (Vector3 position, Quaternion rotation, Vector3 velocity, Vector3 torque)
    {
		// Velocities are zeroed first so a reused egg carries no motion from its previous drop.
		rb.velocity = Vector3.zero;
		rb.angularVelocity = Vector3.zero;
		rb.transform.position = position;
		rb.transform.rotation = rotation;
        rb.isKinematic = false;
        // The velocity argument goes through AddForce's default force mode, so its effect depends
        // on mass and the physics step.
        rb.AddForce (velocity);
        rb.AddTorque (torque);

        isCracked = false;
        eggRenderer.enabled = true;
    }

	void OnCollisionEnter (Collision coll)
    {
		if (!isCracked) {
            // Only colliders on layer 0, Unity's Default layer, crack the egg; other layers are
            // ignored.
            if (coll.collider.gameObject.layer == 0) {
                isCracked = true;
                SpawnParts(coll);
                AudioController.instance.PlayEggCrash();
                Sleep();
            }
        }
    }

    void SpawnParts(Collision coll)
    {
        // Each piece gets a random force and torque, every axis drawn from -1500 to 1500.
        float force = 1500;

        _crack01Rigidbody.velocity = Vector3.zero;
        _crack01Rigidbody.transform.position = transform.position;
        _crack01Rigidbody.transform.rotation = transform.rotation;
        _crack01Rigidbody.isKinematic = false;
        _crack01Rigidbody.gameObject.SetActive(true);
        _crack01Rigidbody.AddForce(new Vector3(Random.Range(-force, force), Random.Range(-force, force), Random.Range(-force, force)));
        _crack01Rigidbody.AddTorque(new Vector3(Random.Range(-force, force), Random.Range(-force, force), Random.Range(-force, force)));
        
        _crack02Rigidbody.velocity = Vector3.zero;
        _crack02Rigidbody.transform.position = transform.position;
        _crack02Rigidbody.transform.rotation = transform.rotation;
        _crack02Rigidbody.isKinematic = false;
        _crack02Rigidbody.gameObject.SetActive(true);
        _crack02Rigidbody.AddForce(new Vector3(Random.Range(-force, force), Random.Range(-force, force), Random.Range(-force, force)));
        _crack02Rigidbody.AddTorque(new Vector3(Random.Range(-force, force), Random.Range(-force, force), Random.Range(-force, force)));

        // The splat sits 0.2 units off the first contact point along its normal and faces along
        // that normal.
        _liquidObject.transform.position = coll.contacts[0].point + coll.contacts[0].normal * 0.2f;
        _liquidObject.transform.rotation = Quaternion.LookRotation(coll.contacts[0].normal);
        _liquidObject.transform.Rotate(0, 0, 0, Space.Self);
        _liquidObject.SetActive(true);
    }
}
