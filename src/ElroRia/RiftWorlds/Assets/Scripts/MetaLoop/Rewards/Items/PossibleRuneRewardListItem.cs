/*
 * Possible rune reward entry. Its icon is the fill-shape sprite of the rune type that
 * RunesConfigurationService returns for the possible reward's item id. The descriptions keep the
 * empty base defaults. A RuneRewardTooltipElement on the view gets the entity after the base setup
 * and is cleared before recycling.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class PossibleRuneRewardListItem : RewardListItem<RuneRewardEntity>
	{
		public PossibleRuneRewardListItem(RuneRewardEntity reward, BaseRewardListItemContext context)
			: base(reward, context)
		{

		}

		public override Sprite GetIcon()
		{
			var service = ServiceRegistry.Get<RunesConfigurationService>();
			// The lookup uses PossibleRewardConfiguration.ItemId, not the entity's own id.
			var config = service.GetRuneDropConfigForId(rewardEntity.PossibleRewardConfiguration.ItemId);

			return AssetsDatabase.RuneSpritesProvider.GetRuneSprites(config.RuneTypeId).FillShape;
		}

		protected override void ConfigureView()
		{
			base.ConfigureView();
			this.viewGameObject.RequireComponent<RuneRewardTooltipElement>().TooltipContext = this.rewardEntity;
		}

		protected override void RecycleView()
		{
			// This runs before base.RecycleView, which sets viewGameObject to null.
			this.viewGameObject.RequireComponent<RuneRewardTooltipElement>().TooltipContext = null;
			base.RecycleView();
		}
	}
}
