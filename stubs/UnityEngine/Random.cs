// Stand-in for Unity's Random (UnityEngine): random numbers from one System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>0..1, both ends included, as in Unity.</summary>
        public static float value => generator.Next(0x1000001) / (float)0x1000000;

        /// <summary>Both ends included.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        /// <summary>
        /// The maximum is excluded; equal bounds give the minimum, and a maximum below the
        /// minimum gives a value in (maxExclusive, minInclusive], as in Unity.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive)
                return (int)generator.NextInt64(minInclusive, maxExclusive);
            if (maxExclusive < minInclusive)
                return (int)(minInclusive - generator.NextInt64(0, (long)minInclusive - maxExclusive));
            return minInclusive;
        }
    }
}
