/*
 * Unity asset that holds the PvE world configurations as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class PvEConfigurationSO : ScriptableObject
    {
        public PvEWorldConfigurationVO[] Worlds;
    }
}
