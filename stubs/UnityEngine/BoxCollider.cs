// Stand-in for Unity's BoxCollider (UnityEngine): a box that rays can hit.
namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override float Hit(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0f)
                {
                    if (os[i] < -hs[i] || os[i] > hs[i]) return -1f;
                    continue;
                }
                float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
                near = Mathf.Max(near, Mathf.Min(a, b));
                far = Mathf.Min(far, Mathf.Max(a, b));
            }
            if (near > far || far < 0f) return -1f;
            // A ray that starts inside the box hits it at distance 0 here, whereas Unity's
            // Physics.Raycast does not report a collider that contains the ray's origin.
            float t = Mathf.Max(near, 0f);
            return Vector3.Distance(ray.origin, transform.TransformPoint(o + d * t + center));
        }
    }
}
