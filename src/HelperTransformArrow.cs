using UnityEngine;
 
public class HelperTransformArrow : MonoBehaviour {
    //the point at which the arrow ends; start is at transform's position
    public Vector3 vector;
    //the color of the line
    public Color color;
    //the size of the ball at the tip, 0 to hide
    public float pointSize;
 
    // Use this for initialization
    void Start() {
    }
 
    // Update is called once per frame
    void Update() {
 
    }
 
    void OnDrawGizmos() {
        // vector is a local offset. Converting it to world space makes the arrow turn and scale
        // with this object.
        var transformVector = transform.TransformPoint(vector);
        Gizmos.color = color;
        Gizmos.DrawLine(transform.position, transformVector);
        Gizmos.DrawWireSphere(transformVector, pointSize);
    }
}
