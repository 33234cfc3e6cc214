// Stand-in for the Unity engine: plays a sound; here it writes the sound's name to the log.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log("Sound: " + name);
        }
    }
}
