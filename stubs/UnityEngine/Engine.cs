// Stand-in for the Unity engine, the host's side: runs the frames, loads the scenes that the host
// registers, and resets everything between runs. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using GooglePlayGames;

namespace UnityEngine
{
    public static class Engine
    {
        internal class PendingInvoke
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal float time;
        }

        /// <summary>
        /// Simulated seconds that LoadLevelAsync takes.
        /// </summary>
        public const float AsyncLoadSeconds = 3f;

        /// <summary>
        /// Scene builders by scene name; a load calls the one of the new scene.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static string pendingLevel;
        internal static float pendingLevelTime;

        /// <summary>
        /// One frame: Starts, Updates, Invokes, coroutines, tweens, the end of the frame and a due load.
        /// </summary>
        public static void Step()
        {
            // Each frame adds the fixed Time.deltaTime whatever Time.timeScale is, so
            // WaitForSeconds and Invoke ignore the time scale here, unlike Unity, where both run
            // on scaled time.
            Time.frameCount++;
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script.started || !IsRunning(script)) continue;
                script.started = true;
                script.CallMessage("Start");
            }
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script.started && IsRunning(script)) script.CallMessage("Update");
            }
            foreach (PendingInvoke invoke in invokes.ToArray())
            {
                if (invoke.time > Time.time) continue;
                invokes.Remove(invoke);
                if (invoke.owner) invoke.owner.CallMessage(invoke.methodName);
            }
            RunCoroutines(false);
            LeanTween.Update(Time.deltaTime);
            RunCoroutines(true);
            if (pendingLevel != null && Time.time >= pendingLevelTime) LoadPendingLevel();
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - Time.deltaTime / 2) Step();
        }

        /// <summary>
        /// Destroys every object and clears the saved preferences, the leaderboard and the time.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyObject(go);
            scripts.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingLevel = null;
            Application.loadedLevelName = "";
            Time.frameCount = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            PlayGamesPlatform.Reset();
            LeanTween.Reset();
        }

        static bool IsRunning(MonoBehaviour script)
        {
            return script && script.enabled && script.awoken && script.gameObject.activeInHierarchy;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                // A coroutine is dropped here as soon as its script is disabled, unlike Unity,
                // where disabling the script leaves its coroutines running and only deactivating
                // or destroying the object stops them.
                if (!IsRunning(coroutine.owner))
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.IsReady(endOfFrame) && !coroutine.Advance())
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        internal static void LoadLevel(string levelName, float delay)
        {
            pendingLevel = levelName;
            pendingLevelTime = Time.time + delay;
        }

        static void LoadPendingLevel()
        {
            string levelName = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keptOnLoad) DestroyObject(go);
            }
            Application.loadedLevelName = levelName;
            Action build;
            if (Scenes.TryGetValue(levelName, out build)) build();
            else Debug.LogError("Scene '" + levelName + "' is not registered");
        }

        /// <summary>
        /// No OnDisable or OnDestroy is called on the destroyed scripts, unlike Unity, which calls
        /// both.
        /// </summary>
        internal static void DestroyObject(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour script) scripts.Remove(script);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
        }
    }
}
