// Stand-in for Unity's Quaternion (UnityEngine): rotations composed and applied as in Unity.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Quaternion also has Slerp, Lerp, Angle, RotateTowards, an indexer and a normalized
    /// property; this struct has only the members below.
    /// </summary>
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        /// <summary>Degrees, each in 0..360, decomposed in Unity's Z-X-Y order.</summary>
        public Vector3 eulerAngles
        {
            // This property is read-only here, while Unity's eulerAngles also has a setter that
            // rebuilds the rotation from the given angles.
            get
            {
                float _m02 = 2f * (x * z + w * y);
                float _m22 = 1f - 2f * (x * x + y * y);
                float _m10 = 2f * (x * y + w * z);
                float _m11 = 1f - 2f * (x * x + z * z);
                float _m12 = 2f * (y * z - w * x);
                float _cosX = (float)Math.Sqrt(_m10 * _m10 + _m11 * _m11);
                float _ex = (float)Math.Atan2(-_m12, _cosX);
                float _ey;
                float _ez;
                if (_cosX > 0.0001f)
                {
                    _ey = (float)Math.Atan2(_m02, _m22);
                    _ez = (float)Math.Atan2(_m10, _m11);
                }
                else
                {
                    // Gimbal lock (x at +-90): only y and z together are known, so z is taken as 0.
                    _ey = (float)Math.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
                    _ez = 0f;
                }
                return new Vector3(
                    MakePositive(_ex * Mathf.Rad2Deg),
                    MakePositive(_ey * Mathf.Rad2Deg),
                    MakePositive(_ez * Mathf.Rad2Deg));
            }
        }

        static float MakePositive(float _degrees)
        {
            if (_degrees < -0.0001f)
                _degrees += 360f;
            else if (_degrees >= 360f - 0.0001f)
                _degrees -= 360f;
            return _degrees + 0f; // -0 becomes 0
        }

        /// <summary>Rotates z degrees around z, then x around x, then y around y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float _mag = axis.magnitude;
            if (_mag < Vector3.kEpsilon)
                return identity;
            float _half = angle * Mathf.Deg2Rad * 0.5f;
            float _s = (float)Math.Sin(_half) / _mag;
            return new Quaternion(axis.x * _s, axis.y * _s, axis.z * _s, (float)Math.Cos(_half));
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }

        /// <summary>
        /// When forward is parallel to upwards, Unity falls back to the rotation from
        /// Vector3.forward to forward; so does this.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            float _mag = forward.magnitude;
            if (_mag < Vector3.kEpsilon)
            {
                Debug.Log("Look rotation viewing vector is zero");
                return identity;
            }
            Vector3 _z = forward / _mag;
            Vector3 _x = Vector3.Cross(upwards, _z);
            float _xMag = _x.magnitude;
            if (_xMag < Vector3.kEpsilon)
                return FromTo(Vector3.forward, _z);
            _x /= _xMag;
            Vector3 _y = Vector3.Cross(_z, _x);
            return FromBasis(_x, _y, _z);
        }

        /// <summary>
        /// This is private here; Unity offers a from-to rotation publicly as
        /// Quaternion.FromToRotation.
        /// </summary>
        static Quaternion FromTo(Vector3 _from, Vector3 _to)
        {
            float _dot = Vector3.Dot(_from, _to);
            if (_dot < -0.999999f)
            {
                Vector3 _axis = Vector3.Cross(Vector3.right, _from);
                if (_axis.sqrMagnitude < 0.000001f)
                    _axis = Vector3.Cross(Vector3.up, _from);
                return AngleAxis(180f, _axis);
            }
            Vector3 _c = Vector3.Cross(_from, _to);
            return Normalize(new Quaternion(_c.x, _c.y, _c.z, 1f + _dot));
        }

        /// <summary>The rotation whose matrix has the columns x, y, z (orthonormal).</summary>
        static Quaternion FromBasis(Vector3 _x, Vector3 _y, Vector3 _z)
        {
            float _m00 = _x.x, _m10 = _x.y, _m20 = _x.z;
            float _m01 = _y.x, _m11 = _y.y, _m21 = _y.z;
            float _m02 = _z.x, _m12 = _z.y, _m22 = _z.z;
            float _trace = _m00 + _m11 + _m22;
            Quaternion _q;
            if (_trace > 0f)
            {
                float _s = (float)Math.Sqrt(_trace + 1f) * 2f;
                _q = new Quaternion((_m21 - _m12) / _s, (_m02 - _m20) / _s, (_m10 - _m01) / _s, 0.25f * _s);
            }
            else if (_m00 > _m11 && _m00 > _m22)
            {
                float _s = (float)Math.Sqrt(1f + _m00 - _m11 - _m22) * 2f;
                _q = new Quaternion(0.25f * _s, (_m01 + _m10) / _s, (_m02 + _m20) / _s, (_m21 - _m12) / _s);
            }
            else if (_m11 > _m22)
            {
                float _s = (float)Math.Sqrt(1f + _m11 - _m00 - _m22) * 2f;
                _q = new Quaternion((_m01 + _m10) / _s, 0.25f * _s, (_m12 + _m21) / _s, (_m02 - _m20) / _s);
            }
            else
            {
                float _s = (float)Math.Sqrt(1f + _m22 - _m00 - _m11) * 2f;
                _q = new Quaternion((_m02 + _m20) / _s, (_m12 + _m21) / _s, 0.25f * _s, (_m10 - _m01) / _s);
            }
            return Normalize(_q);
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
        }

        public static Quaternion Normalize(Quaternion q)
        {
            float _mag = (float)Math.Sqrt(Dot(q, q));
            if (_mag < Mathf.Epsilon)
                return identity;
            return new Quaternion(q.x / _mag, q.y / _mag, q.z / _mag, q.w / _mag);
        }

        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        /// <summary>Applies rhs first, then lhs.</summary>
        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float _x = rotation.x * 2f;
            float _y = rotation.y * 2f;
            float _z = rotation.z * 2f;
            float _xx = rotation.x * _x;
            float _yy = rotation.y * _y;
            float _zz = rotation.z * _z;
            float _xy = rotation.x * _y;
            float _xz = rotation.x * _z;
            float _yz = rotation.y * _z;
            float _wx = rotation.w * _x;
            float _wy = rotation.w * _y;
            float _wz = rotation.w * _z;
            return new Vector3(
                (1f - (_yy + _zz)) * point.x + (_xy - _wz) * point.y + (_xz + _wy) * point.z,
                (_xy + _wz) * point.x + (1f - (_xx + _zz)) * point.y + (_yz - _wx) * point.z,
                (_xz - _wy) * point.x + (_yz + _wx) * point.y + (1f - (_xx + _yy)) * point.z);
        }

        /// <summary>
        /// This struct has no == or != operators; Unity's count two rotations as equal when their
        /// dot product is within a small epsilon of 1, while Equals, here and in Unity, compares
        /// each component exactly.
        /// </summary>
        public bool Equals(Quaternion other)
        {
            return x == other.x && y == other.y && z == other.z && w == other.w;
        }

        public override bool Equals(object other)
        {
            return other is Quaternion _q && Equals(_q);
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}
