/*
 * Defines a PvE energy reward entity that adds nothing to ABaseRewardEntity; the possible-reward
 * configuration and amount go straight to the base constructor.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl
{
    /// <summary>
    /// PvE energy.
    /// </summary>
    public class PvEEnergyRewardEntity : ABaseRewardEntity
    {
        public PvEEnergyRewardEntity(PossibleRewardConfigurationVO possibleRewardConfiguration, int amount)
            : base(possibleRewardConfiguration, amount)
        {
        }
    }
}
