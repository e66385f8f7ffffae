// Stand-in for the Unity engine's Time (fixed 1/60 s frames, driven by EngineHost) and Random.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static float time { get { return (float)EngineHost.time; } }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        // Upper bound excluded.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
        }

        // Both bounds included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + rng.Next(0, (1 << 24) + 1) / (float)(1 << 24) * (maxInclusive - minInclusive);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }
    }
}
