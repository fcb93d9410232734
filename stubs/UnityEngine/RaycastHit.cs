// Stand-in for Unity's RaycastHit (UnityEngine): what Physics.Raycast reports about a hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        /// <summary>Settable here (read-only in Unity) so the stand-in's Physics can fill it in.</summary>
        public Collider collider { get; set; }
    }
}
