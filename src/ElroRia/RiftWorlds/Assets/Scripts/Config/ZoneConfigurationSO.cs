/*
 * Unity asset that holds zone configurations as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class ZoneConfigurationSO : ScriptableObject
    {
        public ZoneConfigurationVO[] Zones;
    }
}
