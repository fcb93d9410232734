// Stand-in for Unity's Collision (UnityEngine): what OnCollisionEnter and OnCollisionStay receive.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public ContactPoint[] contacts { get; internal set; }
    }
}
