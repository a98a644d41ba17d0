/*
 * Hard currency reward entry that uses the HC resource icon and shows the amount as the label and
 * as both descriptions. After the base icon setup, the spawned view's HCRewardTooltipElement gets
 * the reward entity as its context. That context is cleared before the view returns to the pool.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class HardCurrencyRewardListItem : RewardListItem<HCRewardEntity>
	{
		public HardCurrencyRewardListItem(HCRewardEntity reward, BaseRewardListItemContext context)
			: base(reward, context)
		{

		}

		public override Sprite GetIcon()
		{
			return AssetsDatabase.ResourcesIconProvider.GetAsset(ResourceTypes.HC);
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
			this.viewGameObject.RequireComponent<HCRewardTooltipElement>().TooltipContext = this.rewardEntity;
		}

		protected override void RecycleView()
		{
			// This must come before base.RecycleView, which sets viewGameObject to null.
			this.viewGameObject.RequireComponent<HCRewardTooltipElement>().TooltipContext = null;
			base.RecycleView();
		}
	}
}
