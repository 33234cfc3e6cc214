// Stand-in for the Unity engine: text drawn in the 3D scene.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
