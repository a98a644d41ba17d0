using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs
{
    /// <summary>
    /// What the server granted: each part with its rolled amount, and the chests put into the player's
    /// slots (a won PvP match's).
    /// </summary>
    public class RewardVO
    {
        public List<ABaseRewardEntity> Rewards = new List<ABaseRewardEntity>();

        public List<ChestEntity> Chests = new List<ChestEntity>();

    public RewardVO()
    {
    }

    /// <summary>
    /// The parts of a configured reward, each at the most it can give.
    /// </summary>
    public RewardVO(RewardConfigurationVO reward)
    {
        foreach (PossibleRewardConfigurationVO part in reward.Rewards)
        {
            Rewards.Add(ABaseRewardEntity.Create(part, part.Max));
        }
    }
    }
}
