// Stand-in for the Unity player loop (the engine is not here): scene roots, lifecycle messages, frames, clicks, destroy queue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        private class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float At;
            public float Repeat;
        }

        private static readonly List<GameObject> roots = new List<GameObject>();
        // behaviours whose OnEnable ran and OnDisable not yet, in enable order
        private static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static bool inFrame;

        /// <summary>Per-frame hook (DOTween, web requests...), called after Update and coroutines, before LateUpdate; arg = Time.deltaTime.</summary>
        public static event Action<float> Updating;

        /// <summary>The scene's root objects, in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return roots.Where(g => !g.destroyed && !g.isAsset).ToArray(); }
        }

        #region Frames
        /// <summary>Runs one frame of 1/30 s of the simulated clock.</summary>
        public static void Frame()
        {
            if (inFrame)
            {
                throw new InvalidOperationException("Engine.Frame called from inside a frame");
            }
            inFrame = true;
            try
            {
                Time.frameCount++;
                // Every frame here lasts exactly Time.FrameLength of unscaled time, and deltaTime
                // is that times timeScale. In Unity, both follow the real time the frame took.
                Time.unscaledDeltaTime = Time.FrameLength;
                Time.deltaTime = Time.FrameLength * Time.timeScale;
                Time.unscaledTimeAsDouble += Time.unscaledDeltaTime;
                Time.timeAsDouble += Time.deltaTime;

                UnityEngine.Networking.UnityWebRequest.CompletePending();
                RunStarts();
                foreach (MonoBehaviour b in live.ToArray())
                {
                    if (IsLive(b) && b.startCalled)
                    {
                        SendMessage(b, "Update");
                    }
                }
                RunInvokes();
                RunCoroutines(false);
                Action<float> updating = Updating;
                if (updating != null)
                {
                    try
                    {
                        updating(Time.deltaTime);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                RunStarts();
                foreach (MonoBehaviour b in live.ToArray())
                {
                    if (IsLive(b) && b.startCalled)
                    {
                        SendMessage(b, "LateUpdate");
                    }
                }
                RunCoroutines(true);
                RunDestroyQueue();
            }
            finally
            {
                inFrame = false;
            }
        }

        /// <summary>Runs frames until the simulated (unscaled) clock advanced by s seconds.</summary>
        public static void RunSeconds(float s)
        {
            double end = Time.unscaledTimeAsDouble + s - 0.0001;
            while (Time.unscaledTimeAsDouble < end)
            {
                Frame();
            }
        }

        private static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                bool any = false;
                foreach (MonoBehaviour b in batch)
                {
                    if (b.destroyed || b.startCalled)
                    {
                        pendingStart.Remove(b);
                        continue;
                    }
                    if (!IsLive(b))
                    {
                        continue;
                    }
                    pendingStart.Remove(b);
                    b.startCalled = true;
                    any = true;
                    object result = SendMessage(b, "Start");
                    if (result is IEnumerator routine && b.gameObject.activeInHierarchy)
                    {
                        b.StartCoroutine(routine);
                    }
                }
                if (!any)
                {
                    return;
                }
            }
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (!invokes.Contains(entry))
                {
                    continue;
                }
                if (entry.Owner.destroyed)
                {
                    invokes.Remove(entry);
                    continue;
                }
                if (Time.time < entry.At)
                {
                    continue;
                }
                if (entry.Repeat > 0f)
                {
                    entry.At += entry.Repeat;
                }
                else
                {
                    invokes.Remove(entry);
                }
                SendMessage(entry.Owner, entry.Method);
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    coroutines.Remove(c);
                    continue;
                }
                if (c.Ready(endOfFrame))
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        private static void RunDestroyQueue()
        {
            foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
        }
        #endregion

        #region Click
        /// <summary>Delivers pointer down, up and click to the handlers of go (bubbling up to the nearest parent
        /// that handles each), if go is active in the hierarchy and a raycast target. True if any handler got an event.</summary>
        public static bool Click(GameObject go)
        {
            // No raycast is done here: go itself gets the events even if other UI covers it, and
            // only go's own Graphics are checked. Unity's EventSystem instead sends them to
            // whatever is topmost under the pointer.
            if (go == null || !go.activeInHierarchy || !IsRaycastTarget(go))
            {
                return false;
            }
            PointerEventData data = new PointerEventData();
            Input.mousePosition = go.transform.position;
            bool handled = false;
            handled |= ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler) != null;
            GameObject clickTarget = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            handled |= ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler) != null;
            if (clickTarget != null && clickTarget.activeInHierarchy)
            {
                handled |= ExecuteEvents.Execute(clickTarget, data, ExecuteEvents.pointerClickHandler);
            }
            return handled;
        }

        /// <summary>False if go has a Graphic with raycastTarget off: the pointer's raycast passes over it.</summary>
        public static bool IsRaycastTarget(GameObject go)
        {
            // All is true for an empty set, so an object without any Graphic counts as a target in
            // this stub. Unity's GraphicRaycaster only hits Graphics whose raycastTarget is on.
            return go.GetComponents<UI.Graphic>().All(g => g.raycastTarget);
        }
        #endregion

        #region Roots
        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static int RootIndex(GameObject go)
        {
            return Roots.ToList().IndexOf(go);
        }
        #endregion

        #region Lifecycle
        private static bool IsLive(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject != null && b.gameObject.activeInHierarchy && b.gameObject.InScene;
        }

        /// <summary>Brings the lifecycle of go's tree up to date: Awake/OnEnable for what became active, OnDisable for what stopped.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null || go.destroyed)
            {
                return;
            }
            bool inScene = go.InScene;
            foreach (Transform t in go.transform.SelfAndDescendants())
            {
                GameObject g = t.gameObject;
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour b) || b.destroyed || b.gameObject != g)
                    {
                        continue;
                    }
                    bool active = inScene && g.activeInHierarchy;
                    if (active && !b.awakeCalled)
                    {
                        b.awakeCalled = true;
                        SendMessage(b, "Awake");
                    }
                    bool shouldBeEnabled = !b.destroyed && b.enabled && inScene && g.activeInHierarchy;
                    if (shouldBeEnabled && !b.enableCalled)
                    {
                        b.enableCalled = true;
                        live.Add(b);
                        if (!b.startCalled && !pendingStart.Contains(b))
                        {
                            pendingStart.Add(b);
                        }
                        SendMessage(b, "OnEnable");
                    }
                    else if (!shouldBeEnabled && b.enableCalled)
                    {
                        b.enableCalled = false;
                        live.Remove(b);
                        SendMessage(b, "OnDisable");
                    }
                    if (!g.activeInHierarchy && b.coroutines.Count > 0)
                    {
                        b.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
            // Queued objects are destroyed only at the end of a Frame call. So a GameObject or
            // Component destroyed between frames stays until the next Frame ends, and only other
            // objects with no delay go at once. Unity finishes a Destroy before the current frame
            // is rendered.
            if (!inFrame && delay <= 0f && !(obj is GameObject) && !(obj is Component))
            {
                // assets: nothing observable waits on the frame
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                Transform t = go.transform;
                List<GameObject> tree = t.SelfAndDescendants().Select(x => x.gameObject).ToList();
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour b && b.enableCalled)
                        {
                            b.enableCalled = false;
                            live.Remove(b);
                            SendMessage(b, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        DestroyComponentState(c);
                    }
                    g.destroyed = true;
                }
                if (t.parent != null)
                {
                    t.parent.children.Remove(t);
                }
                roots.Remove(go);
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            if (obj is Component component)
            {
                if (component is MonoBehaviour b && b.enableCalled)
                {
                    b.enableCalled = false;
                    live.Remove(b);
                    SendMessage(b, "OnDisable");
                }
                DestroyComponentState(component);
                component.gameObject?.components.Remove(component);
                return;
            }
            obj.destroyed = true;
        }

        private static void DestroyComponentState(Component c)
        {
            if (c is MonoBehaviour b)
            {
                b.StopAllCoroutines();
                invokes.RemoveAll(i => i.Owner == b);
                pendingStart.Remove(b);
                if (b.awakeCalled && !b.destroyCalled)
                {
                    b.destroyCalled = true;
                    SendMessage(b, "OnDestroy");
                }
            }
            c.destroyed = true;
        }

        internal static void StartCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
            coroutine.Step();
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new InvokeEntry { Owner = owner, Method = method, At = Time.time + Math.Max(delay, 0f), Repeat = repeat });
        }

        /// <summary>Calls a message method (any visibility, no parameters) if the behaviour's class declares one; exceptions are logged.</summary>
        internal static object SendMessage(object b, string message)
        {
            MethodInfo method = FindMessage(b.GetType(), message);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            lock (messageCache)
            {
                if (!messageCache.TryGetValue(type, out Dictionary<string, MethodInfo> methods))
                {
                    methods = new Dictionary<string, MethodInfo>();
                    messageCache[type] = methods;
                }
                if (!methods.TryGetValue(message, out MethodInfo method))
                {
                    method = FindMethod(type, message, 0);
                    methods[message] = method;
                }
                return method;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition)
                    {
                        return m;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
