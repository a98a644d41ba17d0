using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Pooling
{
    /// <summary>
    /// Keeps recycled instances, per prefab, inactive under its own object for Spawn to hand out
    /// again. Made on first use in the open scene, it goes with that scene and takes them along, so a
    /// scene's views start new in the next.
    /// </summary>
    public sealed class ObjectPool : MonoBehaviour
    {
        private static ObjectPool instance;

        private readonly Dictionary<GameObject, List<GameObject>> pooledObjects = new Dictionary<GameObject, List<GameObject>>();
        private readonly Dictionary<GameObject, GameObject> spawnedObjects = new Dictionary<GameObject, GameObject>();

        private static ObjectPool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("ObjectPool").AddComponent<ObjectPool>();
                }
                return instance;
            }
        }

        /// <summary>
        /// Fills the prefab's pool with initialPoolSize inactive instances, unless it has a pool
        /// already.
        /// </summary>
        public static void CreatePool(GameObject prefab, int initialPoolSize)
        {
            ObjectPool pool = Instance;
            if (prefab == null || pool.pooledObjects.ContainsKey(prefab))
            {
                return;
            }

            List<GameObject> pooled = new List<GameObject>(initialPoolSize);
            pool.pooledObjects.Add(prefab, pooled);
            for (int i = 0; i < initialPoolSize; i++)
            {
                GameObject obj = Instantiate(prefab);
                obj.transform.SetParent(pool.transform);
                obj.SetActive(false);
                pooled.Add(obj);
            }
        }

        /// <summary>
        /// Hands out a recycled instance of the prefab, reactivated, or else a new one (which keeps
        /// the prefab's active state). It is put under parent at the local position and rotation,
        /// which are world ones without a parent.
        /// </summary>
        internal static GameObject Spawn(GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
        {
            ObjectPool pool = Instance;
            List<GameObject> pooled;
            if (!pool.pooledObjects.TryGetValue(prefab, out pooled))
            {
                pooled = new List<GameObject>();
                pool.pooledObjects.Add(prefab, pooled);
            }

            // Pooled instances destroyed since (with their scene or by hand) are dropped.
            GameObject obj = null;
            while (obj == null && pooled.Count > 0)
            {
                obj = pooled[pooled.Count - 1];
                pooled.RemoveAt(pooled.Count - 1);
            }

            bool reused = obj != null;
            if (!reused)
            {
                obj = Instantiate(prefab);
            }

            Transform objTransform = obj.transform;
            objTransform.SetParent(parent);
            objTransform.localPosition = position;
            objTransform.localRotation = rotation;
            if (reused)
            {
                obj.SetActive(true);
            }

            pool.spawnedObjects[obj] = prefab;
            return obj;
        }

        /// <summary>
        /// Deactivates a spawned instance and keeps it for the next Spawn of its prefab; an object
        /// that did not come from Spawn is destroyed.
        /// </summary>
        public static void Recycle(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            ObjectPool pool = Instance;
            GameObject prefab;
            if (!pool.spawnedObjects.TryGetValue(obj, out prefab))
            {
                Destroy(obj);
                return;
            }

            pool.spawnedObjects.Remove(obj);
            pool.pooledObjects[prefab].Add(obj);
            obj.transform.SetParent(pool.transform);
            obj.SetActive(false);
        }

        /// <summary>
        /// Destroys a spawned instance instead of recycling it; the pool forgets it.
        /// </summary>
        internal static void DestroyPooled(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            Instance.spawnedObjects.Remove(obj);
            Destroy(obj);
        }
    }
}
