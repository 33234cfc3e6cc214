// Stand-in for the Unity engine: a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal int resumeFrame;
        internal float resumeTime;
        internal bool atEndOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// Runs to the next yield and notes what it waits for; false once the routine ends.
        /// </summary>
        internal bool Advance()
        {
            atEndOfFrame = false;
            if (!routine.MoveNext()) return false;
            resumeFrame = Time.frameCount + 1;
            resumeTime = 0;
            if (routine.Current is WaitForSeconds wait) resumeTime = Time.time + wait.seconds;
            if (routine.Current is WaitForEndOfFrame)
            {
                resumeFrame = Time.frameCount;
                atEndOfFrame = true;
            }
            return true;
        }

        internal bool IsReady(bool endOfFrame)
        {
            return atEndOfFrame == endOfFrame && Time.frameCount >= resumeFrame && Time.time >= resumeTime;
        }
    }
}
