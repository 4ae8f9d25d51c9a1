// Stand-in for Unity's Time, driven by EngineLoop's frames: not the real library.
namespace UnityEngine
{
    public static class Time
    {
        internal const double Epsilon = 1e-5;
        internal static double now;
        private static double fixedNow;
        private static double unscaledNow;
        private static float delta;
        private static float unscaledDelta;
        private static bool inFixedStep;

        public static float time => (float)(inFixedStep ? fixedNow : now);

        public static float deltaTime => inFixedStep ? fixedDeltaTime : delta;

        public static float unscaledDeltaTime => unscaledDelta;

        /// <summary>
        /// The sum of the frame lengths given to Advance, not wall-clock time as in Unity, so it
        /// stands still between frames.
        /// </summary>
        public static float realtimeSinceStartup => (float)unscaledNow;

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDelta = dt;
            unscaledNow += dt;
            delta = dt * timeScale;
            now += delta;
            frameCount++;
        }

        internal static bool BeginFixedStep()
        {
            inFixedStep = fixedDeltaTime > 0f && fixedNow + fixedDeltaTime <= now + Epsilon;
            if (inFixedStep)
            {
                fixedNow += fixedDeltaTime;
            }
            return inFixedStep;
        }

        internal static void EndFixedStep()
        {
            inFixedStep = false;
        }

        internal static void Reset()
        {
            now = 0;
            fixedNow = 0;
            unscaledNow = 0;
            delta = 0f;
            unscaledDelta = 0f;
            inFixedStep = false;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
