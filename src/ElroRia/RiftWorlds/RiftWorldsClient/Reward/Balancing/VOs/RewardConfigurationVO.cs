using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs
{
    /// <summary>
    /// A reward of the reward configuration: the parts it may give, the first being the primary one.
    /// </summary>
    [Serializable]
    public class RewardConfigurationVO
    {
        public int Id;
        public List<PossibleRewardConfigurationVO> Rewards = new List<PossibleRewardConfigurationVO>();

        /// <summary>
        /// The first part, as an entity showing the most it can give; null for a reward without parts.
        /// </summary>
        public ABaseRewardEntity GetPrimaryReward()
        {
            return Rewards.Count > 0 ? ABaseRewardEntity.Create(Rewards[0], Rewards[0].Max) : null;
        }
    }
}
