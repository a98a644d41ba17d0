/*
 * Finds the longest duration among particle systems, e.g. 1.5, 3 and 2 give 3; an empty array
 * gives 0.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Unity
{
    public static class ParticleSystemHelper
    {
        public static float GetMaxDuration(this ParticleSystem[] particleSystems)
        {
            float duration = 0f;
            for (int i = 0; i < particleSystems.Length; i++)
            {
                duration = Mathf.Max(duration, particleSystems[i].duration);
            }
            return duration;
        }
    }
}
