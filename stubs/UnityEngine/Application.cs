// Stand-in for the Unity engine: scene loads. A load happens at the end of the frame; an async one
// after a short simulated load time.
namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name, 0);
        }

        public static void LoadLevelAsync(string name)
        {
            Engine.LoadLevel(name, Engine.AsyncLoadSeconds);
        }
    }
}
