/*
 * Drives a character avatar made of two face meshes, a physics head and breakable body fragments.
 * SetDefaultAvatar and SetActionAvatar swap which face renders, and the action state also kicks
 * the head with torque. The two Unhide methods detach each fragment and make it physical. They
 * then launch it either outward from the body's motion or away from a bomb point.
 */
using UnityEngine;

public class RagdollCharacterAvatar : AbstractAvatar
{
    [Header ("Character meshes")]
    public MeshRenderer defaultFace;
    public MeshRenderer actionFace;

    public Transform headOfAvatar;

    public Rigidbody[] breakingBodyFragments;

    public GameObject[] skinObjects;
    
    public Rigidbody headRigidBody;

    void Start ()
    {
        // Caps the head's spin at 100 radians per second so the torque kicks can spin it fast.
        headRigidBody.maxAngularVelocity = 100;
    }


    public override void SetDefaultAvatar ()
    {
        DefaultFace ();
    }

    public override void SetActionAvatar ()
    {
        ActionFace ();
        RagdollAction ();
    }

    void ActionFace()
    {
        defaultFace.enabled = false;
        actionFace.enabled = true;
    }

    void DefaultFace()
    {
        defaultFace.enabled = true;
        actionFace.enabled = false;
    }

    void RagdollAction()
    {
        // A negative torque around Z; the A key triggers the same kick in Update.
        headRigidBody.AddTorque(0, 0, -5);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
            RagdollAction ();
    }


    public override void HideAvatar ()
    {
        foreach (var obj in skinObjects)
            obj.SetActive(false);
    }

    public override Rigidbody GetHeadRigidBody ()
    {
        return headRigidBody;
    }

    public override void UnhideAndThrowBodyParts (Vector3 _centerPosition, Vector3 _velocity, Vector3 _angularVelocity)
    {
        float minVel = 50f, maxVel = 100f;
        float minAngVel = 50f, maxAngVel = 100f;

        foreach (Rigidbody rbPart in breakingBodyFragments)
        {
            // Each fragment is activated, shown and unparented before physics is enabled, so it
            // moves freely in world space rather than with the avatar.
            rbPart.gameObject.SetActive (true);
            rbPart.GetComponent <Renderer>().enabled = true;

            rbPart.transform.parent = null;
            rbPart.isKinematic = false;

            // The force is the fragment's velocity from VAlgorithms.GetPointCentrifugalVelocity,
            // scaled by a random factor from 50 to 100; the torque reuses the body's angular
            // velocity with the same range.
            rbPart.AddForce (VAlgorithms.GetPointCentrifugalVelocity (transform.position, _velocity, _angularVelocity, rbPart.transform.position, 0.12f) * Random.Range (minVel, maxVel));
            rbPart.AddTorque (_angularVelocity * Random.Range (minAngVel, maxAngVel));
        }
    }
    
    public override void UnhideAndExplodeBodyParts (Vector3 _bombPosition, float power, float angularPower)
    {
        Vector3 _angularVelocity = new Vector3 (0, 0, 1);

        int minVel = 500, maxVel = 1500;
        int minAngVel = -300, maxAngVel = 300;

        foreach (Rigidbody rbPart in breakingBodyFragments)
        {
            rbPart.gameObject.SetActive (true);
            rbPart.GetComponent <Renderer>().enabled = true;
            rbPart.transform.parent = null;
            rbPart.isKinematic = false;

            // The direction runs from the bomb to the fragment; a fragment exactly at the bomb
            // normalizes to zero and gets no push.
            Vector3 partExplosionPower = (rbPart.transform.position - _bombPosition).normalized;
            // The integer Range excludes its maximum, so the force is 500 to 1499 and the spin
            // around Z is -300 to 299.
            partExplosionPower *= Random.Range(minVel, maxVel);
            Vector3 partAngularVelocity = _angularVelocity * Random.Range (minAngVel, maxAngVel);

            rbPart.AddForce(partExplosionPower);
            rbPart.AddTorque (partAngularVelocity);
        }
    }

    public override void LinkToTransform (Transform _transform)
    {
        transform.parent = _transform;
    }

    public override Transform GetHeadTransform ()
    {
        return headOfAvatar;
    }
}
