// Stand-in for the Unity engine: a UI button; the host presses it by calling its handler.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
