// Stand-in for the Unity engine: Random, the engine's shared, seedable random number source.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        /// <summary>Restarts the sequence: the same seed gives the same numbers afterwards.</summary>
        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>A number in [0, 1], both ends included.</summary>
        public static float value
        {
            get { return generator.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
        }

        /// <summary>A number in [min, max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>
        /// A whole number in [min, max): max is never returned. min == max returns min; min > max gives (max, min].
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min < max)
                return (int)generator.NextInt64(min, max);
            if (min == max)
                return min;
            return (int)(min - generator.NextInt64(0L, (long)min - max));
        }
    }
}
