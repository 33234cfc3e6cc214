// Stand-in for the Unity engine: the delegate of UI events.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
