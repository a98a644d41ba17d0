/*
 * Unity asset that names a particle setup and holds its trigger collection, which is created
 * inline so it starts empty.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    [System.Serializable]
    public class ParticleConfigurationSO : ScriptableObject
    {
        public string Name;
        public TriggerCollection Triggers = new TriggerCollection();
    }
}
