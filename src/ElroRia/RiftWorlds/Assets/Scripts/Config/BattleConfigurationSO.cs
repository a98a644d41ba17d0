/*
 * Unity asset that stores the array of battle configurations.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config {
    public class BattleConfigurationSO : ScriptableObject
    {
        public BattleConfigurationVO[] Battles;
    }
}
