// Stand-in for the Unity engine's Android bridge. The Android side (ads, native messages) is absent:
// a call is written to the log and does nothing else.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android: " + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>
        /// Releases the Java side's reference; this side holds none.
        /// </summary>
        public void Dispose()
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T) new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
