/*
 * Unity asset that holds player level configurations as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class PlayerProgressionConfigurationSO : ScriptableObject
    {
        public PlayerLevelConfigurationVO[] Levels;
    }
}
