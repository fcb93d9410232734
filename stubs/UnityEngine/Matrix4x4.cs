// Stand-in for Unity's Matrix4x4 (UnityEngine): transform matrices (TRS, points, vectors, inverse).
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>Fields are named m{row}{column}, as in Unity; points are column vectors.</summary>
    public struct Matrix4x4 : IEquatable<Matrix4x4>
    {
        public float m00, m01, m02, m03;
        public float m10, m11, m12, m13;
        public float m20, m21, m22, m23;
        public float m30, m31, m32, m33;

        public static Matrix4x4 zero => new Matrix4x4();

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

        public float this[int row, int column]
        {
            get
            {
                switch (row * 4 + column)
                {
                    case 0: return m00;
                    case 1: return m01;
                    case 2: return m02;
                    case 3: return m03;
                    case 4: return m10;
                    case 5: return m11;
                    case 6: return m12;
                    case 7: return m13;
                    case 8: return m20;
                    case 9: return m21;
                    case 10: return m22;
                    case 11: return m23;
                    case 12: return m30;
                    case 13: return m31;
                    case 14: return m32;
                    case 15: return m33;
                    default: throw new IndexOutOfRangeException("Invalid matrix index!");
                }
            }
            set
            {
                switch (row * 4 + column)
                {
                    case 0: m00 = value; break;
                    case 1: m01 = value; break;
                    case 2: m02 = value; break;
                    case 3: m03 = value; break;
                    case 4: m10 = value; break;
                    case 5: m11 = value; break;
                    case 6: m12 = value; break;
                    case 7: m13 = value; break;
                    case 8: m20 = value; break;
                    case 9: m21 = value; break;
                    case 10: m22 = value; break;
                    case 11: m23 = value; break;
                    case 12: m30 = value; break;
                    case 13: m31 = value; break;
                    case 14: m32 = value; break;
                    case 15: m33 = value; break;
                    default: throw new IndexOutOfRangeException("Invalid matrix index!");
                }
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

        public Vector3 MultiplyPoint(Vector3 point)
        {
            Vector3 _r = MultiplyPoint3x4(point);
            float _w = m30 * point.x + m31 * point.y + m32 * point.z + m33;
            _w = 1f / _w;
            return new Vector3(_r.x * _w, _r.y * _w, _r.z * _w);
        }

        public Vector3 MultiplyPoint3x4(Vector3 point)
        {
            return new Vector3(
                m00 * point.x + m01 * point.y + m02 * point.z + m03,
                m10 * point.x + m11 * point.y + m12 * point.z + m13,
                m20 * point.x + m21 * point.y + m22 * point.z + m23);
        }

        public Vector3 MultiplyVector(Vector3 vector)
        {
            return new Vector3(
                m00 * vector.x + m01 * vector.y + m02 * vector.z,
                m10 * vector.x + m11 * vector.y + m12 * vector.z,
                m20 * vector.x + m21 * vector.y + m22 * vector.z);
        }

        /// <summary>A singular matrix gives the zero matrix, as in Unity.</summary>
        public Matrix4x4 inverse
        {
            get
            {
                float[] _a = new float[16];
                for (int _i = 0; _i < 16; _i++)
                    _a[_i] = this[_i / 4, _i % 4];
                float[] _inv = new float[16];
                _inv[0] = _a[5] * _a[10] * _a[15] - _a[5] * _a[11] * _a[14] - _a[9] * _a[6] * _a[15] + _a[9] * _a[7] * _a[14] + _a[13] * _a[6] * _a[11] - _a[13] * _a[7] * _a[10];
                _inv[4] = -_a[4] * _a[10] * _a[15] + _a[4] * _a[11] * _a[14] + _a[8] * _a[6] * _a[15] - _a[8] * _a[7] * _a[14] - _a[12] * _a[6] * _a[11] + _a[12] * _a[7] * _a[10];
                _inv[8] = _a[4] * _a[9] * _a[15] - _a[4] * _a[11] * _a[13] - _a[8] * _a[5] * _a[15] + _a[8] * _a[7] * _a[13] + _a[12] * _a[5] * _a[11] - _a[12] * _a[7] * _a[9];
                _inv[12] = -_a[4] * _a[9] * _a[14] + _a[4] * _a[10] * _a[13] + _a[8] * _a[5] * _a[14] - _a[8] * _a[6] * _a[13] - _a[12] * _a[5] * _a[10] + _a[12] * _a[6] * _a[9];
                _inv[1] = -_a[1] * _a[10] * _a[15] + _a[1] * _a[11] * _a[14] + _a[9] * _a[2] * _a[15] - _a[9] * _a[3] * _a[14] - _a[13] * _a[2] * _a[11] + _a[13] * _a[3] * _a[10];
                _inv[5] = _a[0] * _a[10] * _a[15] - _a[0] * _a[11] * _a[14] - _a[8] * _a[2] * _a[15] + _a[8] * _a[3] * _a[14] + _a[12] * _a[2] * _a[11] - _a[12] * _a[3] * _a[10];
                _inv[9] = -_a[0] * _a[9] * _a[15] + _a[0] * _a[11] * _a[13] + _a[8] * _a[1] * _a[15] - _a[8] * _a[3] * _a[13] - _a[12] * _a[1] * _a[11] + _a[12] * _a[3] * _a[9];
                _inv[13] = _a[0] * _a[9] * _a[14] - _a[0] * _a[10] * _a[13] - _a[8] * _a[1] * _a[14] + _a[8] * _a[2] * _a[13] + _a[12] * _a[1] * _a[10] - _a[12] * _a[2] * _a[9];
                _inv[2] = _a[1] * _a[6] * _a[15] - _a[1] * _a[7] * _a[14] - _a[5] * _a[2] * _a[15] + _a[5] * _a[3] * _a[14] + _a[13] * _a[2] * _a[7] - _a[13] * _a[3] * _a[6];
                _inv[6] = -_a[0] * _a[6] * _a[15] + _a[0] * _a[7] * _a[14] + _a[4] * _a[2] * _a[15] - _a[4] * _a[3] * _a[14] - _a[12] * _a[2] * _a[7] + _a[12] * _a[3] * _a[6];
                _inv[10] = _a[0] * _a[5] * _a[15] - _a[0] * _a[7] * _a[13] - _a[4] * _a[1] * _a[15] + _a[4] * _a[3] * _a[13] + _a[12] * _a[1] * _a[7] - _a[12] * _a[3] * _a[5];
                _inv[14] = -_a[0] * _a[5] * _a[14] + _a[0] * _a[6] * _a[13] + _a[4] * _a[1] * _a[14] - _a[4] * _a[2] * _a[13] - _a[12] * _a[1] * _a[6] + _a[12] * _a[2] * _a[5];
                _inv[3] = -_a[1] * _a[6] * _a[11] + _a[1] * _a[7] * _a[10] + _a[5] * _a[2] * _a[11] - _a[5] * _a[3] * _a[10] - _a[9] * _a[2] * _a[7] + _a[9] * _a[3] * _a[6];
                _inv[7] = _a[0] * _a[6] * _a[11] - _a[0] * _a[7] * _a[10] - _a[4] * _a[2] * _a[11] + _a[4] * _a[3] * _a[10] + _a[8] * _a[2] * _a[7] - _a[8] * _a[3] * _a[6];
                _inv[11] = -_a[0] * _a[5] * _a[11] + _a[0] * _a[7] * _a[9] + _a[4] * _a[1] * _a[11] - _a[4] * _a[3] * _a[9] - _a[8] * _a[1] * _a[7] + _a[8] * _a[3] * _a[5];
                _inv[15] = _a[0] * _a[5] * _a[10] - _a[0] * _a[6] * _a[9] - _a[4] * _a[1] * _a[10] + _a[4] * _a[2] * _a[9] + _a[8] * _a[1] * _a[6] - _a[8] * _a[2] * _a[5];
                float _det = _a[0] * _inv[0] + _a[1] * _inv[4] + _a[2] * _inv[8] + _a[3] * _inv[12];
                if (_det == 0f)
                    return zero;
                Matrix4x4 _m = new Matrix4x4();
                for (int _i = 0; _i < 16; _i++)
                    _m[_i / 4, _i % 4] = _inv[_i] / _det;
                return _m;
            }
        }

        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            Matrix4x4 _m = new Matrix4x4();
            for (int _r = 0; _r < 4; _r++)
            {
                for (int _c = 0; _c < 4; _c++)
                {
                    _m[_r, _c] = lhs[_r, 0] * rhs[0, _c] + lhs[_r, 1] * rhs[1, _c] + lhs[_r, 2] * rhs[2, _c] + lhs[_r, 3] * rhs[3, _c];
                }
            }
            return _m;
        }

        public bool Equals(Matrix4x4 other)
        {
            for (int _i = 0; _i < 16; _i++)
            {
                if (this[_i / 4, _i % 4] != other[_i / 4, _i % 4])
                    return false;
            }
            return true;
        }

        public override bool Equals(object other)
        {
            return other is Matrix4x4 _m && Equals(_m);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(
                HashCode.Combine(m00, m01, m02, m03, m10, m11, m12, m13),
                HashCode.Combine(m20, m21, m22, m23, m30, m31, m32, m33));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "{0:F5}\t{1:F5}\t{2:F5}\t{3:F5}\n{4:F5}\t{5:F5}\t{6:F5}\t{7:F5}\n{8:F5}\t{9:F5}\t{10:F5}\t{11:F5}\n{12:F5}\t{13:F5}\t{14:F5}\t{15:F5}\n",
                m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);
        }
    }
}
