/*
 * Extension methods that fill in defaults and forward to ObjectPool's Spawn, Recycle and
 * DestroyPooled. No parent means null, no position means the origin, and no rotation means
 * identity. Callers can then spawn or recycle straight from a prefab, an instance or a component.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Pooling
{
    /// <summary>
    /// Spawn and Recycle through the ObjectPool, called on the prefab or the instance.
    /// </summary>
    public static class ObjectPoolExtensions
    {
        public static GameObject Spawn(this GameObject prefab)
        {
            return ObjectPool.Spawn(prefab, null, Vector3.zero, Quaternion.identity);
        }

        public static GameObject Spawn(this GameObject prefab, Transform parent)
        {
            return ObjectPool.Spawn(prefab, parent, Vector3.zero, Quaternion.identity);
        }

        public static GameObject Spawn(this GameObject prefab, Vector3 position)
        {
            return ObjectPool.Spawn(prefab, null, position, Quaternion.identity);
        }

        public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
        {
            return ObjectPool.Spawn(prefab, parent, position, rotation);
        }

        /// <summary>
        /// Spawns the prefab's object and returns the same component on the instance.
        /// </summary>
        public static T Spawn<T>(this T prefab) where T : Component
        {
            // The whole object is spawned, and GetComponent then finds the matching component on
            // the instance; the result is null if the instance has none.
            return ObjectPool.Spawn(prefab.gameObject, null, Vector3.zero, Quaternion.identity).GetComponent<T>();
        }

        public static void Recycle(this GameObject obj)
        {
            ObjectPool.Recycle(obj);
        }

        public static void Recycle<T>(this T obj) where T : Component
        {
            // The engine's overloaded null check also catches destroyed components, so those are
            // skipped. The GameObject overload above passes its argument on without a check.
            if (obj != null)
            {
                ObjectPool.Recycle(obj.gameObject);
            }
        }

        public static void DestroyPooled(this GameObject obj)
        {
            ObjectPool.DestroyPooled(obj);
        }
    }
}
