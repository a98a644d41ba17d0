/*
 * Unity asset that holds reward configurations as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class RewardsConfigurationSO : ScriptableObject
    {
        public RewardConfigurationVO[] RewardConfigurations;
    }
}
