/*
 * Adds or reuses a BattleHeroScaleComponent on the hero and sets it up with the hero's in-game id
 * and the drop phase scaling factor from its configuration.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
	public class HeroBattleScalingComponentBuilder : IHeroEntityComponentBuilder
    {
        public void BuildComponent(HeroEntityConstructionVO constructionVo)
		{
			float scaling = constructionVo.Hero.Configuration.Externals.DropPhaseScalingFactor;
			// Despite its name, battleHeroPosition holds the scale component.
			BattleHeroScaleComponent battleHeroPosition = constructionVo.HeroGameObject.RequireComponent<BattleHeroScaleComponent>();
			battleHeroPosition.Setup(constructionVo.Hero.InGameId, scaling, 1f);
        }
    }
}
