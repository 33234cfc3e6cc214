// Stand-in for the Unity engine: an image; art is not shipped, so sprites are blank placeholders.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
