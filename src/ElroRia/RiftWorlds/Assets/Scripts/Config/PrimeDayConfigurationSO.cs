/*
 * Unity asset that holds prime day configurations as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class PrimeDayConfigurationSO : ScriptableObject
    {
        public PrimeDayConfigurationVO[] Configurations;
    }
}
