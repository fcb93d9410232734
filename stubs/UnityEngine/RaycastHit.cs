// Stand-in for Unity's RaycastHit (UnityEngine): what Physics.Raycast reports about a hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }

        /// <summary>Settable here (read-only in Unity) so the stand-in's Physics can fill it in.</summary>
        public Collider collider { get; set; }

        public Transform transform => collider != null ? collider.transform : null;
    }
}
