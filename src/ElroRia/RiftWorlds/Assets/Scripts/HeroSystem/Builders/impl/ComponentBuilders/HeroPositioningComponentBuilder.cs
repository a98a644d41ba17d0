/*
 * Passes the spawn position and rotation from the construction parameters to a
 * BattleHeroPositioningComponent on the hero.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
	public class HeroPositioningComponentBuilder : IHeroEntityComponentBuilder
    {
        public void BuildComponent(HeroEntityConstructionVO constructionVo)
		{
			BattleHeroPositioningComponent battleHeroPosition = constructionVo.HeroGameObject.RequireComponent<BattleHeroPositioningComponent>();
			battleHeroPosition.Setup(constructionVo.Parameters.Position, constructionVo.Parameters.Rotation);
        }
    }
}
