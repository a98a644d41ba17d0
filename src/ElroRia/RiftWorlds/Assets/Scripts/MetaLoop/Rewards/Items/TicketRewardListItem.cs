/*
 * Shows a gacha ticket reward as a list item. The ticket configuration looked up by the entity's
 * ConfigId supplies both the icon and the localized name. The short text and the amount label are
 * only the amount. The view's ticket tooltip element receives the reward while the view is
 * configured and is cleared before the base recycle.
 */
using Core.Localization;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
    public class TicketRewardListItem : RewardListItem<TicketRewardEntity>
    {
        public TicketRewardListItem(TicketRewardEntity reward, BaseRewardListItemContext context)
            : base(reward, context)
        {

        }

        public override Sprite GetIcon()
        {
            // Like GetLocalizedDescription, this checks for a missing configuration, so an
            // unknown ConfigId yields no icon.
            GachaTicketConfigurationVO vo = ServiceRegistry.Get<GachaConfigurationService>().GetGachaTicketConfiguration(rewardEntity.ConfigId);
            if (vo == null)
            {
                return null;
            }
            return GachaTicketsIconProvider.GetAsset(vo.Id);
        }

        public override string GetShortLocalizedDescription()
        {
            return rewardEntity.Amount.ToString();
        }

        /// <summary>
        /// Example: an amount of 3 with a known config gives "3 " followed by the localized ticket
        /// name. When no configuration is found, it falls back to just "3".
        /// </summary>
        public override string GetLocalizedDescription()
        {
            GachaTicketConfigurationVO vo = ServiceRegistry.Get<GachaConfigurationService>().GetGachaTicketConfiguration(rewardEntity.ConfigId);
            if (vo != null)
            {
                return rewardEntity.Amount + " " + Localize.Text(vo.Name);
            }
            return rewardEntity.Amount.ToString();
        }

        public override string GetAmountLabel()
        {
            return rewardEntity.Amount.ToString();
        }

        protected override void ConfigureView()
        {
            base.ConfigureView();
            // The tooltip gets the entity's Reward, not the entity itself as the soft-currency
            // item does.
            viewGameObject.RequireComponent<TicketTooltipElement>().TooltipContext = rewardEntity.Reward;
        }

        protected override void RecycleView()
        {
            viewGameObject.RequireComponent<TicketTooltipElement>().TooltipContext = null;
            base.RecycleView();
        }
    }
}
