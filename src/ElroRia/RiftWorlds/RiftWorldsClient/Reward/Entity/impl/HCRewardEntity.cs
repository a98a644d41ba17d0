/*
 * Defines a hard currency reward entity that adds nothing to ABaseRewardEntity; the
 * possible-reward configuration and amount go straight to the base constructor.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl
{
    /// <summary>
    /// Hard currency.
    /// </summary>
    public class HCRewardEntity : ABaseRewardEntity
    {
        public HCRewardEntity(PossibleRewardConfigurationVO possibleRewardConfiguration, int amount)
            : base(possibleRewardConfiguration, amount)
        {
        }
    }
}
