// Stand-in for the Unity engine: GameObject, a node of the scene that holds a Transform and components,
// with its active state and the component queries the game uses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // False while the object is an asset (a loaded prefab) or is being built; no lifecycle runs then.
        internal bool m_InScene;
        internal bool m_Persistent;
        private Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_InScene = inScene;
            m_Transform = new Transform();
            AttachComponent(m_Transform);
            if (inScene)
            {
                PlayerLoop.AddRoot(this);
            }
        }

        /// <summary>
        /// Any int is kept in this stub, whereas Unity accepts only layers 0 to 31 and logs an
        /// error for other values.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string can be set in this stub, whereas Unity throws for a tag that is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool isStatic { get; set; }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_InScene && !m_Destroyed && ActiveInTree; }
        }

        internal bool ActiveInTree
        {
            get
            {
                Transform parent = m_Transform.parent;
                return m_ActiveSelf && (parent == null || parent.gameObject.ActiveInTree);
            }
        }

        public bool CompareTag(string value)
        {
            // This is a plain string comparison, so an undefined tag just gives false here,
            // whereas Unity reports that the tag is not defined.
            return tag == value;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
            {
                PlayerLoop.Activate(this);
            }
            else if (wasActive && !isActive)
            {
                PlayerLoop.Deactivate(this);
            }
        }

        internal void ReplaceTransform(Transform replacement)
        {
            int index = m_Components.IndexOf(m_Transform);
            replacement.TakePlaceOf(m_Transform);
            m_Components[index] = replacement;
            replacement.m_GameObject = this;
            m_Transform.m_GameObject = null;
            m_Transform = replacement;
            foreach (Transform child in replacement)
            {
                child.m_Parent = replacement;
            }
        }

        internal void AttachComponent(Component component)
        {
            component.m_GameObject = this;
            m_Components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                }
                return m_Transform;
            }
            foreach (object attribute in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent require = (RequireComponent)attribute;
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(component);
            if (activeInHierarchy)
            {
                PlayerLoop.AwakeAndEnable(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (!IsNull(component) && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in m_Components)
            {
                if (!IsNull(component) && component.GetType().Name == type)
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            GetComponents(result);
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            foreach (Component component in m_Components)
            {
                if (!IsNull(component) && component is T)
                {
                    results.Add((T)(object)component);
                }
            }
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component component in m_Components)
            {
                if (!IsNull(component) && type.IsInstanceOfType(component))
                {
                    result.Add(component);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            GetComponentsInChildren(includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            GetComponentsInChildren(false, results);
        }

        // As the engine does, the object asked is always searched; below it, inactive objects are left out
        // unless includeInactive.
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            GetComponents(results);
            foreach (Transform child in m_Transform)
            {
                if (includeInactive || child.gameObject.m_ActiveSelf)
                {
                    child.gameObject.GetComponentsInChildren(includeInactive, results);
                }
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy || !m_InScene)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null && !(found is Object && IsNull((Object)(object)found)))
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy || !m_InScene)
                {
                    t.gameObject.GetComponents(result);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// A path's first object is a scene root when the path starts with '/', else any object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in PlayerLoop.SceneRoots())
                {
                    foreach (Transform first in root.GetComponentsInChildren<Transform>())
                    {
                        if (first.name != rootName || (name.StartsWith("/") && first != root.transform))
                        {
                            continue;
                        }
                        Transform found = slash < 0 ? first : first.Find(path.Substring(slash + 1));
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject root in PlayerLoop.SceneRoots())
            {
                GameObject found = FindActiveByName(root.transform, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActiveByName(Transform t, string name)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return null;
            }
            if (t.name == name)
            {
                return t.gameObject;
            }
            foreach (Transform child in t)
            {
                GameObject found = FindActiveByName(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject root in PlayerLoop.SceneRoots())
            {
                // Unity returns only active objects and throws for an undefined tag. Here a scene
                // root is listed even when it is inactive, because GetComponentsInChildren always
                // includes the object it is called on, and an unknown tag just gives an empty
                // result.
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    if (t.gameObject.tag == tag)
                    {
                        result.Add(t.gameObject);
                    }
                }
            }
            return result.ToArray();
        }

        public static GameObject FindWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
    }
}
