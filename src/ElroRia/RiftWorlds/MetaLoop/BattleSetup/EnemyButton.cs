/*
 * Shows one enemy unit in the same button widget that heroes use, filling it with the unit's icon,
 * stars, mana cost, level and type. It stores the unit it shows so a tap-and-hold tooltip can read
 * it as its context.
 */
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.CoreLoop.Battle.UI.DropPhase;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleSetup
{
	public class EnemyButton : ScrollListCellView<IBattleUnitEntity>, ITooltipElement<IBattleUnitEntity>
	{
		private IBattleUnitEntity unitEntity;

		/// <summary>
		/// The interface gameObject is implemented explicitly and maps to the component's own
		/// object.
		/// </summary>
		GameObject ITooltipElement<IBattleUnitEntity>.gameObject => base.gameObject;

		public IBattleUnitEntity TooltipContext => unitEntity;

		public override void UpdateView(IBattleUnitEntity hero)
		{
			// The unit is stored before the widget is filled, so TooltipContext always returns the
			// unit last shown.
			unitEntity = hero;
			EnemyHeroButton component = GetComponent<EnemyHeroButton>();
			component.SetHeroPicture(HeroIconProvider.GetAsset(hero.ConfigurationId));
			component.SetQualityStars(hero.StarLevel);
			component.SetManacost(hero.ManaCost);
			component.SetLevel(hero.Level);
			// Enemies never show the leader or favorite markers.
			component.SetLeader(false);
			component.SetFavorite(false);
			component.SetHeroTypePicture(hero.HeroType);
		}
	}
}
