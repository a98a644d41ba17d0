using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Rewards
{
    /// <summary>
    /// Makes the list items that show rewards, one a reward part.
    /// </summary>
    public static class RewardHelper
    {
        /// <summary>
        /// The items of a configured reward, each showing the most its part can give.
        /// </summary>
        public static IList<BaseRewardListItem> CreateFrom(RewardConfigurationVO reward, bool actionsEnabled)
        {
            List<ABaseRewardEntity> entities = new List<ABaseRewardEntity>();
            foreach (PossibleRewardConfigurationVO part in reward.Rewards)
            {
                entities.Add(ABaseRewardEntity.Create(part, part.Max));
            }
            return CreateFrom(entities, actionsEnabled);
        }

        /// <summary>
        /// The items of a granted reward.
        /// </summary>
        public static IList<BaseRewardListItem> CreateFrom(RewardVO reward, bool actionsEnabled)
        {
            return CreateFrom(reward.Rewards, actionsEnabled);
        }

        /// <summary>
        /// The items of a configured reward the player may win, without actions.
        /// </summary>
        public static IList<BaseRewardListItem> CreatePossibleRewardViews(RewardConfigurationVO reward)
        {
            return CreateFrom(reward, false);
        }

        /// <summary>
        /// The item of a reward part the player may win, without actions.
        /// </summary>
        public static BaseRewardListItem CreatePossibleListItem(ABaseRewardEntity reward)
        {
            return CreateFrom(new List<ABaseRewardEntity> { reward }, false)[0];
        }

        private static IList<BaseRewardListItem> CreateFrom(IList<ABaseRewardEntity> entities, bool actionsEnabled)
        {
            BaseRewardListItemContext context = new BaseRewardListItemContext(actionsEnabled);
            List<BaseRewardListItem> items = new List<BaseRewardListItem>();
            foreach (ABaseRewardEntity entity in entities)
            {
                if (entity is SCRewardEntity)
                {
                    items.Add(new SoftCurrencyRewardListItem((SCRewardEntity)entity, context));
                }
                else if (entity is HCRewardEntity)
                {
                    items.Add(new HardCurrencyRewardListItem((HCRewardEntity)entity, context));
                }
                else if (entity is PvEEnergyRewardEntity)
                {
                    items.Add(new PvEEnergyRewardListItem((PvEEnergyRewardEntity)entity, context));
                }
                else if (entity is PvPEnergyRewardEntity)
                {
                    items.Add(new PvPEnergyRewardListItem((PvPEnergyRewardEntity)entity, context));
                }
                else if (entity is TicketRewardEntity)
                {
                    items.Add(new TicketRewardListItem((TicketRewardEntity)entity, context));
                }
                else if (entity is HeroRewardEntity)
                {
                    items.Add(new HeroRewardListItem((HeroRewardEntity)entity, context));
                }
                else if (entity is RuneRewardEntity)
                {
                    // A rune is only known once granted; until then the rune drop it is rolled from shows.
                    RuneRewardEntity rune = (RuneRewardEntity)entity;
                    items.Add(rune.Reward != null ? (BaseRewardListItem)new RuneRewardListItem(rune, context) : new PossibleRuneRewardListItem(rune, context));
                }
                else if (entity is ChestRewardEntity)
                {
                    items.Add(new ChestRewardListItem((ChestRewardEntity)entity, context));
                }
            }
            return items;
        }
    }
}
