// Stand-in for Unity's Time (the host engine is not rebuilt): the clock that Engine.Step moves.
namespace UnityEngine
{
    public static class Time
    {
        internal static float frameDelta;
        internal static bool inFixedStep;

        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta * timeScale;

        public static float unscaledDeltaTime => frameDelta;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float time => inFixedStep ? fixedTime : scaledTime;

        internal static float scaledTime { get; set; }

        public static float fixedTime { get; internal set; }

        public static float unscaledTime { get; internal set; }

        /// <summary>
        /// This follows the stepped clock rather than wall time, while Unity reads the real clock
        /// at each call, so its value changes within a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;

        public static float timeSinceLevelLoad => scaledTime - levelLoadTime;

        internal static float levelLoadTime;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            frameDelta = 0f;
            inFixedStep = false;
            fixedDeltaTime = 0.02f;
            scaledTime = 0f;
            fixedTime = 0f;
            unscaledTime = 0f;
            levelLoadTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
