using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace VisualFX
{
    /// <summary>
    /// One-shot visual effects by name: the prefab at PrefabFolder + name, spawned at a position and
    /// rotation, removes itself once its longest particle system has run.
    /// </summary>
    public static class VFX
    {
        public const string PrefabFolder = "VFX/";

        public static void Activate(string name, Vector3 position, Quaternion rotation)
        {
            GameObject prefab = ResourceManager.Get<GameObject>(PrefabFolder + name);
            if (prefab == null)
            {
                Log.Warning(LogCategory.RESOURCES, WarningCodes.UNABLE_TO_LOAD_RESOURCE, "No visual effect named " + name);
                return;
            }

            GameObject effect = Object.Instantiate(prefab, position, rotation);
            float lifetime = 0f;
            foreach (ParticleSystem particles in effect.GetComponentsInChildren<ParticleSystem>())
            {
                lifetime = Mathf.Max(lifetime, particles.duration);
            }
            Object.Destroy(effect, lifetime);
        }
    }
}
