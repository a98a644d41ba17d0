/*
 * Defines a gacha ticket reward entity that builds, on construction, a TicketVO from the ticket
 * config id held in the configuration's ItemId and from the granted amount.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl
{
    /// <summary>
    /// Gacha tickets of the ticket configuration its part names.
    /// </summary>
    public class TicketRewardEntity : ABaseRewardEntity
    {
        public TicketRewardEntity(PossibleRewardConfigurationVO possibleRewardConfiguration, int amount)
            : base(possibleRewardConfiguration, amount)
        {
            // The amount goes into the VO as well, unlike HeroRewardEntity. For example, amount 3
            // with ItemId 12 gives a TicketVO with ConfigId 12 and Amount 3.
            Reward = new TicketVO { ConfigId = ConfigId, Amount = amount };
        }

        public int ConfigId
        {
            get { return PossibleRewardConfiguration.ItemId; }
        }

        public TicketVO Reward { get; private set; }
    }
}
