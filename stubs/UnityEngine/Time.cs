// Stand-in for the Unity engine: simulated time, one fixed step a frame.
namespace UnityEngine
{
    public static class Time
    {
        public const float deltaTime = 0.05f;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }

        public static float time
        {
            get { return frameCount * deltaTime; }
        }
    }
}
