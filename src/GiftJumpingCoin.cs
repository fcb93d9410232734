/*
 * A ballistic coin: each frame gravity adds to velocity, the coin moves and spins, and it destroys
 * itself once life drops below zero.
 */
using UnityEngine;

public class GiftJumpingCoin : MonoBehaviour {

    public float life;

    public Vector3 gravity;
    public Vector3 velocity;

    public Vector3 rotation;

    void Update() {
        Physics_Procedure();
        Life();
    }

    void Physics_Procedure() {
        // Translate and Rotate default to local space, so the velocity follows the coin's own axes
        // as it spins.
        velocity += gravity * Time.deltaTime;
        transform.Translate(velocity * Time.deltaTime);

        transform.Rotate(rotation * Time.deltaTime);
    }

    void Life() {
        life -= Time.deltaTime;

        if(life < 0) {
            Destroy(gameObject);
        }
    }
}
