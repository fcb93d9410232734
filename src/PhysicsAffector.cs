/*
 * Drives a set of ragdoll rigidbodies from mouse input every frame. A left click pushes the head
 * and back leg along directions given in the pelvis's local space, and pushes and spins the
 * pelvis. A right click starts a coroutine that three times, 0.1 s apart, clears head and leg
 * velocity and pelvis spin. Each Update also caps the pelvis's forward x speed and pins every
 * listed body to z = 0, which keeps the motion in the XY plane. The editor gizmos draw the same
 * world-space push directions that the jump uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhysicsAffector : MonoBehaviour
{
    public Rigidbody[] alignedBodies;

    public Transform testObject;

    public Rigidbody head, pelvis, backLeg;

    public Vector3 directionHead, directionPelvis, directionLeg;

    public float forceHead, forcePelvis, forceLeg;

    public float pelvisTorque;

    public float maxHorizontalSpeed;

    public bool showGizmos;

    private void Start()
    {
        // Raises the pelvis spin cap to 55 rad/s so the jump torque can spin it that fast.
        pelvis.maxAngularVelocity = 55;
    }

    void Update()
    {
        HandleInput();

        //Limitations
        if (pelvis.velocity.x > maxHorizontalSpeed)
        {
            // Only positive x speed above the cap is clamped, so leftward speed is untouched; the
            // z velocity is set to 0 here as well.
            pelvis.velocity = new Vector3(maxHorizontalSpeed, pelvis.velocity.y, 0);
        }

        AlignBodies();
    }

    void AlignBodies()
    { 
        //align 
        foreach(Rigidbody rb in alignedBodies)
        {
            // Only the position is flattened by teleporting it; z velocity and rotation are left
            // as they are.
            rb.position = new Vector3(rb.position.x, rb.position.y, 0);
        }
    }

    void HandleInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnJump();
        }
        if (Input.GetMouseButtonDown(1))
        {
            OnSlowdown();
        }
    }

    void OnJump()
    {
        // TransformVector applies the pelvis's rotation and scale, so these pushes turn with the
        // body; normalizing then removes scale, so forceHead and forceLeg alone set the strength.
        Vector3 directionHeadWorld = pelvis.transform.TransformVector(directionHead);
        Vector3 directionLegWorld = pelvis.transform.TransformVector(directionLeg);

        directionHeadWorld.Normalize();
        directionLegWorld.Normalize();

        head.AddForce(directionHeadWorld * forceHead);
        backLeg.AddForce(directionLegWorld * forceLeg);

        // The pelvis force uses directionPelvis in world space and is not normalized, so its
        // length scales the push; the torque spins about negative z.
        pelvis.AddForce(directionPelvis * forcePelvis);
        pelvis.AddTorque(new Vector3(0, 0, -pelvisTorque));

    }

    void OnSlowdown()
    {
        StartCoroutine(Coroutine_SlowDown());
    }

    IEnumerator Coroutine_SlowDown()
    {
        // Three passes 0.1 s apart also remove speed gained between them; another right click
        // starts a second coroutine that runs alongside this one.
        for (int i = 0; i < 3; i++)
        {
            Slowdown();
            yield return new WaitForSeconds(0.1f);
        }
        yield return null;
    }

    void Slowdown()
    {
        // Pelvis linear velocity is kept; only head and leg velocity and pelvis spin are cleared.
        head.velocity = Vector3.zero;
        backLeg.velocity = Vector3.zero;

        pelvis.angularVelocity = Vector3.zero;
    }

    private void OnDrawGizmos()
    {
        if (showGizmos)
        {
            Gizmos.color = Color.red;

            Vector3 directionHeadWorld = pelvis.transform.TransformVector(directionHead);
            Vector3 directionLegWorld = pelvis.transform.TransformVector(directionLeg);

            directionHeadWorld.Normalize();
            directionLegWorld.Normalize();

            Gizmos.DrawLine(head.transform.position, head.transform.position + directionHeadWorld);
            Gizmos.DrawLine(backLeg.transform.position, backLeg.transform.position + directionLegWorld);

        }
    }
}
