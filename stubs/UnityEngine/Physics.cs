// Stand-in for Unity's Physics (UnityEngine): gravity and rays against box colliders.
namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (GameObject go in World.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled) continue;
                    float d = c.Hit(ray);
                    if (d < 0f || d > best) continue;
                    best = d;
                    found = true;
                    // Only the collider is filled in here; Unity's hit also records the point,
                    // normal and distance.
                    hitInfo.collider = c;
                }
            }
            return found;
        }
    }
}
