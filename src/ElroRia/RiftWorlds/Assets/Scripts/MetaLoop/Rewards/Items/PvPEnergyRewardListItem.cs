/*
 * PvP energy reward entry with the PvP energy resource icon, and the amount as the short
 * description and label. The long description passes the amount to the localization key
 * "reward_pvp_energy". After the base icon setup, the view's PvPEnergyRewardTooltipElement gets
 * the entity as its context, and that context is set back to null before the view is recycled.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class PvPEnergyRewardListItem : RewardListItem<PvPEnergyRewardEntity>
	{
		public PvPEnergyRewardListItem(PvPEnergyRewardEntity reward, BaseRewardListItemContext context)
			: base(reward, context)
		{

		}

		public override Sprite GetIcon()
		{
			return AssetsDatabase.ResourcesIconProvider.GetAsset(ResourceTypes.PvP_ENERGY);
		}

		public override string GetShortLocalizedDescription()
		{
			return rewardEntity.Amount.ToString();
		}

		public override string GetLocalizedDescription()
		{
			// The name is qualified from the global namespace because no using directive imports
			// Core.Localization here.
			return global::Core.Localization.Localize.Text("reward_pvp_energy", rewardEntity.Amount.ToString());
		}

		public override string GetAmountLabel()
		{
			return rewardEntity.Amount.ToString();
		}

		protected override void ConfigureView()
		{
			base.ConfigureView();
			this.viewGameObject.RequireComponent<PvPEnergyRewardTooltipElement>().TooltipContext = this.rewardEntity;
		}

		protected override void RecycleView()
		{
			// This must precede base.RecycleView, which sets viewGameObject to null.
			this.viewGameObject.RequireComponent<PvPEnergyRewardTooltipElement>().TooltipContext = null;
			base.RecycleView();
		}
	}
}
