using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// The direct child with the given name, created at the object's origin if there is none.
        /// </summary>
        public static Transform RequireChild(this GameObject gameObject, string childName)
        {
            Transform child = gameObject.transform.Find(childName);
            if (child == null)
            {
                child = new GameObject(childName).transform;
                child.SetParent(gameObject.transform, false);
            }
            return child;
        }

        /// <summary>
        /// As RequireChild, and the child also gets a component of the given type if it has none.
        /// </summary>
        public static Transform RequireChild(this GameObject gameObject, string childName, Type componentType)
        {
            Transform child = gameObject.RequireChild(childName);
            if (child.gameObject.GetComponent(componentType) == null)
            {
                child.gameObject.AddComponent(componentType);
            }
            return child;
        }

        /// <summary>
        /// The average local position of the direct children; zero without children.
        /// </summary>
        public static Vector3 CenterOfChildren(this GameObject gameObject)
        {
            Transform transform = gameObject.transform;
            if (transform.childCount == 0)
            {
                return Vector3.zero;
            }

            Vector3 sum = Vector3.zero;
            for (int i = 0; i < transform.childCount; i++)
            {
                sum += transform.GetChild(i).localPosition;
            }
            return sum / transform.childCount;
        }

        /// <summary>
        /// The size of the world-space box around the colliders of the object and its children;
        /// zero without colliders.
        /// </summary>
        public static Vector3 GetSize(this GameObject gameObject)
        {
            Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
            if (colliders.Length == 0)
            {
                return Vector3.zero;
            }

            Vector3 min = colliders[0].bounds.min;
            Vector3 max = colliders[0].bounds.max;
            for (int i = 1; i < colliders.Length; i++)
            {
                Bounds bounds = colliders[i].bounds;
                min = new Vector3(Mathf.Min(min.x, bounds.min.x), Mathf.Min(min.y, bounds.min.y), Mathf.Min(min.z, bounds.min.z));
                max = new Vector3(Mathf.Max(max.x, bounds.max.x), Mathf.Max(max.y, bounds.max.y), Mathf.Max(max.z, bounds.max.z));
            }
            return max - min;
        }
    }
}
