using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl
{
    /// <summary>
    /// A chest of the chest configuration its part names, which goes to the player's chest slots.
    /// </summary>
    public class ChestRewardEntity : ABaseRewardEntity
    {
        public ChestRewardEntity(PossibleRewardConfigurationVO possibleRewardConfiguration, int amount)
            : base(possibleRewardConfiguration, amount)
        {
            Reward = new ChestEntity { ConfigId = possibleRewardConfiguration.ItemId };
        }

        public ChestEntity Reward { get; private set; }
    }
}
