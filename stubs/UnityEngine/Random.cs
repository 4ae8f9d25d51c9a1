// Stand-in for Unity's Random: not the real library.
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// The fixed seed repeats the same sequence every run, whereas Unity picks a different seed
        /// at startup.
        /// </summary>
        private static System.Random random = new System.Random(1234);

        public static float value => (float)random.NextDouble();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }
    }
}
