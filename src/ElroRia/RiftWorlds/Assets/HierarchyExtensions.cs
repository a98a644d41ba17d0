using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets
{
    /// <summary>
    /// Helpers that walk all the descendants of an object, not only its direct children.
    /// </summary>
    public static class HierarchyExtensions
    {
        /// <summary>
        /// The descendant with the given name, the shallowest first; null if there is none.
        /// </summary>
        public static Transform FindDeepChild(this Transform parent, string childName)
        {
            Queue<Transform> toVisit = new Queue<Transform>();
            toVisit.Enqueue(parent);
            while (toVisit.Count > 0)
            {
                Transform current = toVisit.Dequeue();
                for (int i = 0; i < current.childCount; i++)
                {
                    Transform child = current.GetChild(i);
                    if (child.name == childName)
                    {
                        return child;
                    }
                    toVisit.Enqueue(child);
                }
            }
            return null;
        }

        /// <summary>
        /// Puts the object and all its descendants on the given layer.
        /// </summary>
        public static void SetLayerRecursively(this GameObject gameObject, int layer)
        {
            gameObject.layer = layer;
            Transform transform = gameObject.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetLayerRecursively(layer);
            }
        }
    }
}
