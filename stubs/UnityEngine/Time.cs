// Stand-in for Unity's Time, Input and Random: simulated clock (Host.FrameStep a frame), the mouse button the host sets, System.Random.
namespace UnityEngine {
    public static class Time {
        internal static double timeD, unscaled;
        internal static int frameCount;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Host.FrameStep * timeScale;
        public static float unscaledDeltaTime => Host.FrameStep;
        public static float time => (float)timeD;
        public static float unscaledTime => (float)unscaled;
        /// <summary>
        /// Follows the simulated unscaled clock, not real elapsed time as Unity's does.
        /// </summary>
        public static float realtimeSinceStartup => (float)unscaled;

        internal static void Advance() {
            timeD += deltaTime;
            unscaled += Host.FrameStep;
        }

        internal static void Reset() {
            timeD = unscaled = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    // Mouse button 0 only: held is Host.MouseButton; Down/Up are true for the first frame after a change.
    public static class Input {
        static bool held, down, up;

        public static bool GetMouseButton(int button) => button == 0 && Host.MouseButton;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        internal static void BeginFrame() {
            down = Host.MouseButton && !held;
            up = !Host.MouseButton && held;
            held = Host.MouseButton;
        }

        internal static void Reset() => held = down = up = false;
    }

    public static class Random {
        static System.Random rng = new System.Random();

        /// <summary>
        /// A seed gives System.Random's sequence, not the one Unity's own generator yields for that
        /// seed.
        /// </summary>
        public static void InitState(int seed) => rng = new System.Random(seed);

        // In [0, 1], both ends included.
        public static float value => rng.Next(0x1000001) / (float)0x1000000;

        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + value * (maxInclusive - minInclusive);

        internal static void Reset() => rng = new System.Random();
    }
}
