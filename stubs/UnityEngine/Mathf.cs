// Stand-in for Unity's Mathf (UnityEngine): float math helpers with Unity's semantics.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = PI * 2f / 360f;
        public const float Rad2Deg = 1f / Deg2Rad;
        public static readonly float Epsilon = float.Epsilon;

        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int value) => Math.Abs(value);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Ceil(float f) => (float)Math.Ceiling(f);

        /// <summary>Halves round to even, as in Unity (Math.Round).</summary>
        public static int RoundToInt(float f) => (int)Math.Round(f);

        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;

        public static float Clamp01(float value)
        {
            if (value < 0f)
                return 0f;
            return value > 1f ? 1f : value;
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        // Ken Perlin's reference permutation, repeated so lookups need no wrapping.
        static readonly int[] perm = BuildPermutation();

        static int[] BuildPermutation()
        {
            int[] _p =
            {
                151, 160, 137, 91, 90, 15, 131, 13, 201, 95, 96, 53, 194, 233, 7, 225, 140, 36, 103, 30, 69, 142,
                8, 99, 37, 240, 21, 10, 23, 190, 6, 148, 247, 120, 234, 75, 0, 26, 197, 62, 94, 252, 219, 203, 117,
                35, 11, 32, 57, 177, 33, 88, 237, 149, 56, 87, 174, 20, 125, 136, 171, 168, 68, 175, 74, 165, 71,
                134, 139, 48, 27, 166, 77, 146, 158, 231, 83, 111, 229, 122, 60, 211, 133, 230, 220, 105, 92, 41,
                55, 46, 245, 40, 244, 102, 143, 54, 65, 25, 63, 161, 1, 216, 80, 73, 209, 76, 132, 187, 208, 89,
                18, 169, 200, 196, 135, 130, 116, 188, 159, 86, 164, 100, 109, 198, 173, 186, 3, 64, 52, 217, 226,
                250, 124, 123, 5, 202, 38, 147, 118, 126, 255, 82, 85, 212, 207, 206, 59, 227, 47, 16, 58, 17, 182,
                189, 28, 42, 223, 183, 170, 213, 119, 248, 152, 2, 44, 154, 163, 70, 221, 153, 101, 155, 167, 43,
                172, 9, 129, 22, 39, 253, 19, 98, 108, 110, 79, 113, 224, 232, 178, 185, 112, 104, 218, 246, 97,
                228, 251, 34, 242, 193, 238, 210, 144, 12, 191, 179, 162, 241, 81, 51, 145, 235, 249, 14, 239, 107,
                49, 192, 214, 31, 181, 199, 106, 157, 184, 84, 204, 176, 115, 121, 50, 45, 127, 4, 150, 254, 138,
                236, 205, 93, 222, 114, 67, 29, 24, 72, 243, 141, 128, 195, 78, 66, 215, 61, 156, 180
            };
            int[] _twice = new int[512];
            for (int _i = 0; _i < 512; _i++)
                _twice[_i] = _p[_i & 255];
            return _twice;
        }

        static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);

        static float Grad(int hash, float x, float y)
        {
            switch (hash & 7)
            {
                case 0: return x + y;
                case 1: return -x + y;
                case 2: return x - y;
                case 3: return -x - y;
                case 4: return x;
                case 5: return -x;
                case 6: return y;
                default: return -y;
            }
        }

        /// <summary>2D gradient (Perlin) noise, smooth in x and y, in 0..1.</summary>
        public static float PerlinNoise(float x, float y)
        {
            float _fx = (float)Math.Floor(x);
            float _fy = (float)Math.Floor(y);
            int _xi = (int)((long)_fx & 255);
            int _yi = (int)((long)_fy & 255);
            float _xf = x - _fx;
            float _yf = y - _fy;
            float _u = Fade(_xf);
            float _v = Fade(_yf);
            int _aa = perm[perm[_xi] + _yi];
            int _ab = perm[perm[_xi] + _yi + 1];
            int _ba = perm[perm[_xi + 1] + _yi];
            int _bb = perm[perm[_xi + 1] + _yi + 1];
            float _x1 = LerpUnclamped(Grad(_aa, _xf, _yf), Grad(_ba, _xf - 1f, _yf), _u);
            float _x2 = LerpUnclamped(Grad(_ab, _xf, _yf - 1f), Grad(_bb, _xf - 1f, _yf - 1f), _u);
            float _n = LerpUnclamped(_x1, _x2, _v);
            // Clamp01 keeps every result within 0..1 here, while Unity's PerlinNoise can return
            // values slightly below 0 or slightly above 1.
            return Clamp01(0.5f + 0.5f * _n);
        }

        static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
    }
}
