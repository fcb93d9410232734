/*
 * Eases this object toward a target on each physics step, starting exactly on it; ResetPosition
 * snaps it back.
 */
using UnityEngine;

public class FollowToObject : MonoBehaviour {

    public Transform targetObj;
    public float speed;

    // Use this for initialization
    void Start () {
        ResetPosition();
    }

    void FixedUpdate()
    {
        Follow();
    }

    void Follow()
    {
        if (targetObj != null)
        {
            // Inside FixedUpdate deltaTime is the fixed step, so 0.02*5 closes a tenth of the
            // remaining gap each step.
            transform.position = Vector3.Lerp(transform.position, targetObj.position, Time.deltaTime * speed);
        }
    }

    public void ResetPosition()
    {
        transform.position = targetObj.position;
    }
}
