/*
 * Keeps one tagged object alive across scene loads and makes sure it has a named child for each
 * non-null entry in Prefabs. Awake destroys a duplicate that finds another object with the same
 * tag. The instance that survives spawns each missing prefab under itself, so later scenes reuse
 * the children it already has.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils
{
    public class PersistenceChecker : MonoBehaviour
    {
        public List<GameObject> DebugPrefabs;
        public List<GameObject> QAPrefabs;
        public List<GameObject> Prefabs;
        public bool ConnectToServerOnStartup = true;

        private void Awake()
        {
            // The search includes this object itself, so a count above one means another instance
            // already exists. This newer copy then removes itself before any children are checked.
            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(tag);

            if (gameObjects.Length > 1)
            {
                Destroy(gameObject);
                return;
            }

            DontDestroyOnLoad(this);

            CheckComponentsPersistence();
        }

        private void CheckComponentsPersistence()
        {
            for (int i = 0; i < Prefabs.Count; i++)
            {
                if (Prefabs[i] == null)
                {
                    Log.Warning(LogCategory.General, 4, "Empty prefab in Persistance Checker. Please prune empty array values.");
                    continue;
                }

                CheckComponentPersistence(Prefabs[i].name, Prefabs[i]);
            }
        }

        private void CheckComponentPersistence(string componentName, GameObject componentPrefab)
        {
            Transform componentTransform = transform.FindChild(componentName);

            if (componentTransform == null)
            {
                Debug.Log("Creating new Persistence Component: " + componentName);

                // A child is spawned only when no child with the prefab's name exists directly
                // under this transform. The spawned object is renamed to exactly that name so the
                // same FindChild lookup finds it on later checks.
                GameObject gameObject = componentPrefab.Spawn(transform);
                if (gameObject == null)
                {
                    throw new MissingComponentException("Unable to find required component with name: " + componentName);
                }
                gameObject.name = componentName;
            }
        }
    }
}
