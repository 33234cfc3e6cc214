// Stand-in for the Unity engine: nothing is loaded from resources, so nothing is unloaded.
namespace UnityEngine
{
    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }
    }
}
