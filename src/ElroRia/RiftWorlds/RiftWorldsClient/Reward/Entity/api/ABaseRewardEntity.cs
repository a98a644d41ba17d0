using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api
{
    /// <summary>
    /// One thing a reward gives: its configured part and the amount, granted or at most possible.
    /// </summary>
    public abstract class ABaseRewardEntity
    {
        protected ABaseRewardEntity(PossibleRewardConfigurationVO possibleRewardConfiguration, int amount)
        {
            PossibleRewardConfiguration = possibleRewardConfiguration;
            Amount = amount;
        }

        public PossibleRewardConfigurationVO PossibleRewardConfiguration { get; private set; }

        public int Amount { get; private set; }

        /// <summary>
        /// The entity of a reward part's type with that amount; null for a type the client can't show.
        /// </summary>
        public static ABaseRewardEntity Create(PossibleRewardConfigurationVO part, int amount)
        {
            switch (part.Type)
            {
                case RewardTypes.SoftCurrency:
                    return new SCRewardEntity(part, amount);
                case RewardTypes.HARD_CURRENCY:
                    return new HCRewardEntity(part, amount);
                case RewardTypes.ENERGY:
                    return new PvEEnergyRewardEntity(part, amount);
                case RewardTypes.PVP_ENERGY:
                    return new PvPEnergyRewardEntity(part, amount);
                case RewardTypes.PremiumTickets:
                    return new TicketRewardEntity(part, amount);
                case RewardTypes.HERO:
                    return new HeroRewardEntity(part, amount);
                case RewardTypes.Rune:
                    return new RuneRewardEntity(part, amount);
                case RewardTypes.Chest:
                    return new ChestRewardEntity(part, amount);
                default:
                    return null;
            }
        }
    }
}
