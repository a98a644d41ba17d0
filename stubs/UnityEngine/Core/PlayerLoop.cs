// Stand-in for the Unity engine: the player loop. It runs fixed-step frames (Start, Update, Invoke,
// coroutines, LateUpdate, end of frame, destruction, scene loads), sends the engine's messages to scripts,
// and keeps the scene's root objects. The host program drives it with RunFrame and RunFor.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unity's own PlayerLoop, in UnityEngine.LowLevel, only describes the engine's update systems
    /// and lets them be replaced. This class runs the frames itself and has no such API.
    /// </summary>
    public static class PlayerLoop
    {
        public const float DefaultFrameStep = 1f / 30f;

        private struct PendingDestroy
        {
            public Object Target;
            public float Time;
        }

        private struct PendingInvoke
        {
            public MonoBehaviour Target;
            public string Method;
            public float Time;
        }

        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Live = new List<MonoBehaviour>();
        private static readonly List<PendingDestroy> s_Destroy = new List<PendingDestroy>();
        private static readonly List<PendingInvoke> s_Invokes = new List<PendingInvoke>();
        private static readonly Dictionary<ValueTuple<Type, string, int>, MethodInfo> s_Messages = new Dictionary<ValueTuple<Type, string, int>, MethodInfo>();
        // While a scene is built, objects wait and wake together once it is complete.
        private static bool s_Deferring;

        // Game time that one frame advances, before Time.timeScale.
        public static float FrameStep = DefaultFrameStep;

        // Runs one frame.
        public static void RunFrame()
        {
            // Unlike a Unity frame, this frame runs no FixedUpdate, physics or rendering step.
            Time.Advance(FrameStep);
            RunPendingStarts();
            foreach (MonoBehaviour behaviour in s_Live.ToArray())
            {
                if (behaviour.m_Started && !Object.IsNull(behaviour) && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "Update");
                }
            }
            RunInvokes();
            Coroutines.Resume(false);
            Animator.UpdateAll(Time.deltaTime);
            NavMeshAgent.UpdateAll(Time.deltaTime);
            foreach (MonoBehaviour behaviour in s_Live.ToArray())
            {
                if (behaviour.m_Started && !Object.IsNull(behaviour) && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "LateUpdate");
                }
            }
            Coroutines.Resume(true);
            RunDestroys();
            SceneManager.ProcessPendingLoads();
        }

        // Runs frames until the given time has passed, counted in unscaled time so a paused game still returns.
        public static void RunFor(float seconds)
        {
            float end = Time.unscaledTime + seconds - FrameStep * 0.5f;
            do
            {
                RunFrame();
            }
            while (Time.unscaledTime < end);
        }

        // Destroys every object and clears the loop's state: a fresh engine, for tests. Objects made while
        // others are destroyed (a pool or manager made on first use in an OnDisable) go too.
        public static void Reset()
        {
            while (s_Roots.Count > 0)
            {
                foreach (GameObject root in s_Roots.ToArray())
                {
                    DestroyNow(root);
                }
                s_Roots.RemoveAll(Object.IsNull);
            }
            s_Live.Clear();
            s_Destroy.Clear();
            s_Invokes.Clear();
            Coroutines.Clear();
            Resources.ClearCache();
            SceneManager.ResetState();
            Time.ResetState();
            FrameStep = DefaultFrameStep;
        }

        // Sends a message with arguments to every live script that defines it (e.g. OnApplicationPause).
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in s_Live.ToArray())
            {
                if (!Object.IsNull(behaviour) && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, message, args);
                }
            }
        }

        internal static GameObject[] SceneRoots()
        {
            s_Roots.RemoveAll(Object.IsNull);
            return s_Roots.ToArray();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
            {
                s_Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static int RootIndex(GameObject go)
        {
            return s_Roots.IndexOf(go);
        }

        internal static void MarkInScene(GameObject go, bool inScene)
        {
            go.m_InScene = inScene;
            foreach (Transform child in go.transform)
            {
                MarkInScene(child.gameObject, inScene);
            }
        }

        internal static void Loaded(ScriptableObject asset)
        {
            Send(asset, "Awake");
            Send(asset, "OnEnable");
        }

        internal static void BuildScene(Action build)
        {
            GameObject[] before = SceneRoots();
            s_Deferring = true;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                s_Deferring = false;
            }
            foreach (GameObject root in SceneRoots())
            {
                if (Array.IndexOf(before, root) < 0)
                {
                    Activate(root);
                }
            }
        }

        internal static void AwakeAndEnable(Component component)
        {
            if (s_Deferring)
            {
                return;
            }
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null)
            {
                component.m_Awoken = true;
                return;
            }
            if (!behaviour.m_Awoken)
            {
                behaviour.m_Awoken = true;
                s_Live.Add(behaviour);
                Send(behaviour, "Awake");
            }
            if (behaviour.m_Enabled && !behaviour.m_EnableSent && !Object.IsNull(behaviour) && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.m_EnableSent = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            if (s_Deferring || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.m_Components.ToArray())
            {
                if (!Object.IsNull(component) && go.activeInHierarchy)
                {
                    AwakeAndEnable(component);
                }
            }
            foreach (Transform child in go.transform)
            {
                Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    Disable(behaviour);
                }
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null)
                {
                    Coroutines.StopAll(script);
                }
            }
            foreach (Transform child in go.transform)
            {
                Deactivate(child.gameObject);
            }
        }

        internal static void Disable(Behaviour behaviour)
        {
            if (behaviour.m_EnableSent)
            {
                behaviour.m_EnableSent = false;
                Send(behaviour, "OnDisable");
            }
        }

        private static void RunPendingStarts()
        {
            foreach (MonoBehaviour behaviour in s_Live.ToArray())
            {
                if (!behaviour.m_Started && !Object.IsNull(behaviour) && behaviour.isActiveAndEnabled)
                {
                    behaviour.m_Started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay)
        {
            s_Invokes.Add(new PendingInvoke { Target = target, Method = method, Time = Time.time + delay });
        }

        private static void RunInvokes()
        {
            foreach (PendingInvoke invoke in s_Invokes.ToArray())
            {
                if (invoke.Time <= Time.time)
                {
                    s_Invokes.Remove(invoke);
                    if (!Object.IsNull(invoke.Target))
                    {
                        Send(invoke.Target, invoke.Method);
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            s_Destroy.Add(new PendingDestroy { Target = target, Time = Time.time + delay });
        }

        private static void RunDestroys()
        {
            foreach (PendingDestroy pending in s_Destroy.ToArray())
            {
                if (pending.Time <= Time.time)
                {
                    s_Destroy.Remove(pending);
                    DestroyNow(pending.Target);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (Object.IsNull(target))
            {
                return;
            }
            GameObject go = target as GameObject;
            Component component = target as Component;
            if (go != null)
            {
                Deactivate(go);
                DestroyTree(go);
                Transform parent = go.transform.parent;
                if (parent != null)
                {
                    parent.m_Children.Remove(go.transform);
                }
                s_Roots.Remove(go);
            }
            else if (component != null)
            {
                if (component is Transform)
                {
                    Debug.LogError("Destroying the Transform of '" + component.name + "' is not permitted; destroy its GameObject instead.");
                    return;
                }
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    Disable(behaviour);
                }
                DestroyComponent(component);
                component.gameObject.m_Components.Remove(component);
            }
            else
            {
                // Any other object, such as a ScriptableObject, is only marked destroyed, with no
                // OnDisable or OnDestroy sent, whereas Unity sends both when it destroys a
                // ScriptableObject.
                target.m_Destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform)
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component component in go.m_Components.ToArray())
            {
                DestroyComponent(component);
            }
            go.m_Destroyed = true;
        }

        private static void DestroyComponent(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null)
            {
                Coroutines.StopAll(script);
                if (script.m_Awoken)
                {
                    Send(script, "OnDestroy");
                }
                s_Live.Remove(script);
            }
            component.m_Destroyed = true;
        }

        // Calls the engine message on the object, the way the engine finds it: the most derived declaration
        // of that name with a matching parameter count, whatever its access.
        internal static void Send(Object target, string message, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), message, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static MethodInfo FindMessage(Type type, string message, int parameterCount)
        {
            ValueTuple<Type, string, int> key = ValueTuple.Create(type, message, parameterCount);
            MethodInfo found;
            if (s_Messages.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == message && method.GetParameters().Length == parameterCount && !method.IsGenericMethodDefinition)
                    {
                        found = method;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Messages[key] = found;
            return found;
        }
    }
}
