using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services
{
    /// <summary>
    /// The reward configuration by id, read once from the bound IRewardConfigurationProvider.
    /// </summary>
    public class RewardConfigurationService
    {
        private Dictionary<int, RewardConfigurationVO> rewards;

        /// <summary>
        /// The reward of an id; null for an id the configuration lacks.
        /// </summary>
        public RewardConfigurationVO GetRewardById(int rewardId)
        {
            if (rewards == null)
            {
                rewards = new Dictionary<int, RewardConfigurationVO>();
                foreach (RewardConfigurationVO reward in ExternalDependenciesRegistry.Get<IRewardConfigurationProvider>().LoadRewardConfigurations())
                {
                    rewards[reward.Id] = reward;
                }
            }

            RewardConfigurationVO result;
            rewards.TryGetValue(rewardId, out result);
            return result;
        }
    }
}
