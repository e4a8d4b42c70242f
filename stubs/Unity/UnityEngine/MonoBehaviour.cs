// Stand-in for UnityEngine.MonoBehaviour (the engine is not here): lifecycle messages run by Engine, Invoke, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Lifecycle flags and the coroutine list sit here for Engine to read, and StartCoroutine and
    /// Invoke pass their work to Engine instead of Unity's player loop.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        // lifecycle state kept by Engine
        [NonSerialized] internal bool awakeCalled;
        [NonSerialized] internal bool enableCalled;
        [NonSerialized] internal bool startCalled;
        [NonSerialized] internal bool destroyCalled;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        #region Invoke
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }
        #endregion

        #region Coroutines
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (this.gameObject == null || !this.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + this.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            this.coroutines.Add(coroutine);
            Engine.StartCoroutine(coroutine);
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in this.coroutines.ToArray())
            {
                if (c.routine == routine)
                {
                    c.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in this.coroutines.ToArray())
            {
                c.Stop();
            }
        }
        #endregion
    }
}
