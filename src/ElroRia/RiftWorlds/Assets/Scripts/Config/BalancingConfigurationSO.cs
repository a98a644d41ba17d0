/*
 * Unity asset that stores a single balancing version value.
 */
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config {
    public class BalancingConfigurationSO : ScriptableObject
    {
        public BalancingVersionVO Version;
    }
}
