// Stand-in for the Unity engine: lays out its children in a row while enabled.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : Behaviour
    {
    }
}
