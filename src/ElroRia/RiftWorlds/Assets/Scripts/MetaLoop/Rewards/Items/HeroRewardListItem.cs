/*
 * Hero reward entry with its own hero cell prefab instead of the generic icon component. The icon
 * and name are looked up in HeroConfigurationService by the entity's ConfigId. The hero's
 * NameLocaTag is returned as it is, with no Localize call.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class HeroRewardListItem : RewardListItem<HeroRewardEntity>
	{
		public HeroRewardListItem(HeroRewardEntity reward, BaseRewardListItemContext context)
			: base(reward, context)
		{

		}

		protected override string PathToPrefab
		{
			get { return "Prefabs/MetaLoop/Common/RewardHeroCell"; }
		}

		public override Sprite GetIcon()
		{
			var heroService = ServiceRegistry.Get<HeroConfigurationService>();
			var hero = heroService.GetHeroConfiguration(rewardEntity.ConfigId).Balancing;

			return AssetsDatabase.HeroIconProvider.GetAsset(hero.Id);
		}

		public override string GetShortLocalizedDescription()
		{
			return rewardEntity.Amount.ToString();
		}

		public override string GetLocalizedDescription()
		{
			var heroService = ServiceRegistry.Get<HeroConfigurationService>();
			var hero = heroService.GetHeroConfiguration(rewardEntity.ConfigId);

			return hero.NameLocaTag;
		}

		/// <summary>
		/// This skips base.ConfigureView, so no Image sprite is assigned. The prefab needs a
		/// PlayerHeroButton, which gets the config id and the reward's star level.
		/// </summary>
		protected override void ConfigureView()
		{
			var button = viewGameObject.GetComponent<PlayerHeroButton>();
			button.UpdateViewWithConfigID(rewardEntity.ConfigId);
			button.SetQualityStars(rewardEntity.Reward.StarLevel);
		}
	}
}
