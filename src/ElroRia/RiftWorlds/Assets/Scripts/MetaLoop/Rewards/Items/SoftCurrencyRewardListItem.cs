/*
 * Shows a soft-currency reward as a list item whose icon is the soft resource icon. The amount
 * label, the short description and the full description are all just the amount as a number.
 * ConfigureView attaches the entity to a soft-currency tooltip element after the base setup.
 * RecycleView clears that context before the base recycle, so a reused view keeps no stale
 * tooltip.
 */
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
    public class SoftCurrencyRewardListItem : RewardListItem<SCRewardEntity>
    {
        public SoftCurrencyRewardListItem(SCRewardEntity reward, BaseRewardListItemContext context)
            : base(reward, context)
        {

        }

        public override Sprite GetIcon()
        {
            return ResourcesIconProvider.GetAsset(ResourceTypes.Soft);
        }

        public override string GetAmountLabel()
        {
            return rewardEntity.Amount.ToString();
        }

        public override string GetShortLocalizedDescription()
        {
            return rewardEntity.Amount.ToString();
        }

        public override string GetLocalizedDescription()
        {
            return rewardEntity.Amount.ToString();
        }

        protected override void ConfigureView()
        {
            base.ConfigureView();
            viewGameObject.RequireComponent<SCRewardTooltipElement>().TooltipContext = rewardEntity;
        }

        protected override void RecycleView()
        {
            viewGameObject.RequireComponent<SCRewardTooltipElement>().TooltipContext = null;
            base.RecycleView();
        }
    }
}
