// Stand-in for Unity's Collider (UnityEngine): a shape the host reports contacts for.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>Distance along the ray to this collider, or -1 when the ray misses it.</summary>
        internal virtual float Hit(Ray ray) { return -1f; }
    }
}
