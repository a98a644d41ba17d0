/*
 * Stops child particle systems from autoplaying, plays them once at Start, and stops and clears
 * them on disable.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Unity
{
    public class PlayOnceParticle : MonoBehaviour
    {
        private bool hasPlayed;
        private ParticleSystem[] particleSystems;

        private void Awake()
        {
            // Gathered once here; systems added later or inactive now are not controlled.
            particleSystems = GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particleSystems.Length; i++)
            {
                var system = particleSystems[i];
                system.playOnAwake = false;
                // false acts per system; children are visited in the array anyway.
                system.Stop(false);
                system.Clear(false);
            }
        }

        private void Start()
        {
            // Start runs once per component, so re-enabling after OnDisable leaves the systems
            // stopped rather than replaying them.
            if (!hasPlayed)
            {
                hasPlayed = true;
                PlayAll();
            }
        }

        private void PlayAll()
        {
            for (int i = 0; i < particleSystems.Length; i++)
            {
                var system = particleSystems[i];
                system.Play();
            }
        }

        private void OnDisable()
        {
            for (int i = 0; i < particleSystems.Length; i++)
            {
                var system = particleSystems[i];
                system.Stop(false);
                system.Clear(false);
            }
        }
    }
}
