using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// Base of the game's views: finds the parts of its prefab by path and shows or hides itself.
    /// </summary>
    public class BaseUI : MonoBehaviour
    {
        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        /// <summary>
        /// The component of the child at the path below this view; a missing part is logged and gives null.
        /// </summary>
        public T GetUIComponent<T>(string path)
        {
            Transform child = transform.Find(path);
            T component = child != null ? child.GetComponent<T>() : default(T);
            if (component == null)
            {
                Log.Warning(LogCategory.UI, name + " has no " + typeof(T).Name + " at '" + path + "'");
            }
            return component;
        }

        /// <summary>
        /// The component on this view, or else the first one below it.
        /// </summary>
        public T GetUIComponent<T>()
        {
            T component = GetComponent<T>();
            if (component == null)
            {
                component = GetComponentInChildren<T>(true);
            }
            if (component == null)
            {
                Log.Warning(LogCategory.UI, name + " has no " + typeof(T).Name);
            }
            return component;
        }

        /// <summary>
        /// The components of the objects below this view, down to the given depth (1: its children).
        /// </summary>
        public List<T> GetUIComponents<T>(int maxDepth = int.MaxValue)
        {
            List<T> components = new List<T>();
            CollectComponents(transform, maxDepth, components);
            return components;
        }

        public GameObject GetGameObject(string path)
        {
            Transform child = transform.Find(path);
            if (child == null)
            {
                Log.Warning(LogCategory.UI, name + " has no object at '" + path + "'");
                return null;
            }
            return child.gameObject;
        }

        private static void CollectComponents<T>(Transform parent, int depth, List<T> components)
        {
            if (depth <= 0)
            {
                return;
            }
            foreach (Transform child in parent)
            {
                child.GetComponents(components);
                CollectComponents(child, depth - 1, components);
            }
        }
    }
}
