/*
 * Places a hero at its spawn position and rotation and remembers the rotation. Each
 * StartNextWaveSignal dispatched while the component is enabled restores only that rotation, not
 * the position.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class BattleHeroPositioningComponent : MonoBehaviour
    {
        private Quaternion spawnRotation;

        public void Setup(Vector3 spawnPosition, Quaternion spawnRotation)
        {
                gameObject.transform.position = spawnPosition;
                gameObject.transform.rotation = spawnRotation;
                this.spawnRotation = spawnRotation;
        }

        /// <summary>
        /// Subscribing in OnEnable and unsubscribing in OnDisable keeps disabled heroes from
        /// reacting and leaves no listener once the component is off.
        /// </summary>
        private void OnEnable()
        {
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(PrepareForWave);
        }
        
        private void OnDisable()
        {
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(PrepareForWave);
        }
        
        private void PrepareForWave()
        {
            gameObject.transform.rotation = spawnRotation;
        }
    }
}
