using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Service
{
    /// <summary>
    /// Reads what configured rewards give.
    /// </summary>
    public class RewardService
    {
        /// <summary>
        /// The hero the reward's first hero part gives; null when it gives none.
        /// </summary>
        public HeroRewardVO GetHeroFromReward(int rewardId)
        {
            RewardConfigurationVO reward = ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(rewardId);
            foreach (PossibleRewardConfigurationVO part in reward.Rewards)
            {
                if (part.Type == RewardTypes.HERO)
                {
                    return new HeroRewardVO { ConfigId = part.ItemId };
                }
            }
            return null;
        }
    }
}
