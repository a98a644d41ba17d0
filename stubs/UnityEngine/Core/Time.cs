// Stand-in for the Unity engine: Time. The player loop advances it by a fixed step each frame.
namespace UnityEngine
{
    public class Time
    {
        private static float s_TimeScale = 1f;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float smoothDeltaTime
        {
            // This stub returns the plain deltaTime, with no smoothing over recent frames as Unity
            // does.
            get { return deltaTime; }
        }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return unscaledTime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return time - s_LevelLoadTime; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        private static float s_LevelLoadTime;

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * s_TimeScale;
            time += deltaTime;
        }

        internal static void LevelLoaded()
        {
            s_LevelLoadTime = time;
        }

        internal static void ResetState()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
            s_TimeScale = 1f;
            s_LevelLoadTime = 0f;
        }
    }
}
