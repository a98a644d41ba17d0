// Stand-in for the Unity engine: Object, the base of every engine object, with the engine's null rules
// (an object compares equal to null once destroyed), instantiation and destruction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceId = 1;
        private readonly int m_InstanceId = s_NextInstanceId++;
        private string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public int GetInstanceID()
        {
            return m_InstanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            if (!ReferenceEquals(other, null) && !(other is Object))
            {
                return false;
            }
            return this == (Object)other;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)Cloner.Instantiate(original, parent, worldPositionStays, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)Cloner.Instantiate(original, parent, true, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            PlayerLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component component = target as Component;
            if (component != null)
            {
                go = component.gameObject;
            }
            if (go != null)
            {
                // Unity applies this only to root objects and warns otherwise, whereas this stub
                // marks the root of the given object's hierarchy as persistent.
                go.transform.root.gameObject.m_Persistent = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            // Unity leaves out inactive objects, but here a scene root is taken even when it is
            // inactive, because GetComponentsInChildren always includes the object it is called
            // on.
            foreach (GameObject root in PlayerLoop.SceneRoots())
            {
                if (typeof(T) == typeof(GameObject) || typeof(T).IsAssignableFrom(typeof(GameObject)))
                {
                    foreach (Transform t in root.GetComponentsInChildren<Transform>())
                    {
                        found.Add(t.gameObject as T);
                    }
                }
                else
                {
                    found.AddRange(root.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }
    }
}
