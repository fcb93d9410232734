// Stand-in for Unity's ForceMode (UnityEngine): how Rigidbody.AddForce/AddTorque apply a force.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        VelocityChange = 2
    }
}
