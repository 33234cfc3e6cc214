// Stand-in for the Unity engine: a UI image, which may fill only a part of itself.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}
