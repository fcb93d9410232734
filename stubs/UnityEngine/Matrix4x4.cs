// Stand-in for Unity's Matrix4x4 (UnityEngine): transform matrices (TRS, identity).

namespace UnityEngine
{
    /// <summary>Fields are named m{row}{column}, as in Unity; points are column vectors.</summary>
    public struct Matrix4x4
    {
        public float m00, m01, m02, m03;
        public float m10, m11, m12, m13;
        public float m20, m21, m22, m23;
        public float m30, m31, m32, m33;

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 _m = new Matrix4x4();
                _m.m00 = 1f;
                _m.m11 = 1f;
                _m.m22 = 1f;
                _m.m33 = 1f;
                return _m;
            }
        }

        /// <summary>Scales, then rotates, then translates.</summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 _x = q * new Vector3(s.x, 0f, 0f);
            Vector3 _y = q * new Vector3(0f, s.y, 0f);
            Vector3 _z = q * new Vector3(0f, 0f, s.z);
            Matrix4x4 _m = new Matrix4x4();
            _m.m00 = _x.x; _m.m01 = _y.x; _m.m02 = _z.x; _m.m03 = pos.x;
            _m.m10 = _x.y; _m.m11 = _y.y; _m.m12 = _z.y; _m.m13 = pos.y;
            _m.m20 = _x.z; _m.m21 = _y.z; _m.m22 = _z.z; _m.m23 = pos.z;
            _m.m33 = 1f;
            return _m;
        }
    }
}
