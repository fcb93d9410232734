/*
 * Draws an editor gizmo wire sphere in the chosen color at this object's position.
 */
using UnityEngine;
 
public class HelperWireSphere : MonoBehaviour {
 
	public Color color = Color.white;
    public float radius;
 
    void OnDrawGizmos() {
        Gizmos.color = color;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
