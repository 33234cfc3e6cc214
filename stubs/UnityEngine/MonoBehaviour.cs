// Stand-in for the Unity engine: the base of the game's scripts. The engine calls their Awake,
// OnEnable, Start and Update methods by name, private ones too, as Unity does.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) return method;
            }
            return null;
        }

        internal object Call(MethodInfo method)
        {
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void CallMessage(string methodName)
        {
            MethodInfo method = FindMethod(GetType(), methodName);
            if (method == null) return;
            if (Call(method) is IEnumerator routine) StartCoroutine(routine);
        }

        /// <summary>
        /// Awake on the first activation, OnEnable on every one.
        /// </summary>
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                CallMessage("Awake");
            }
            if (enabled && !destroyed) CallMessage("OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.Advance()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.PendingInvoke { owner = this, methodName = methodName, time = Time.time + time });
        }
    }
}
