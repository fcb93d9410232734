// Stand-in for ProBuilder 2: the geometry helper the game calls.
using UnityEngine;

namespace ProBuilder2.Common
{
    public static class pb_Math
    {
        /// <summary>
        /// Unit normal of the face's first triangle, in the object's local space (Unity's
        /// clockwise front faces). Zero for a face without a whole triangle.
        /// </summary>
        public static Vector3 Normal(pb_Object pb, pb_Face face)
        {
            int[] _indices = face.indices;
            if (_indices.Length < 3)
                return Vector3.zero;

            Vector3[] v = pb.vertices;
            Vector3 a = v[_indices[0]];
            Vector3 b = v[_indices[1]];
            Vector3 c = v[_indices[2]];
            return Vector3.Cross(b - a, c - a).normalized;
        }
    }
}
