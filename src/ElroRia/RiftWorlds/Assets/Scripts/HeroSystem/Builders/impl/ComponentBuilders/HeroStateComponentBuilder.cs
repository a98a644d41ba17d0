/*
 * Starts the hero's animator in a state chosen when the builder is constructed; the battle builder
 * passes Birth.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.Communication;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
	public class HeroStateComponentBuilder : IHeroEntityComponentBuilder
	{
		private HeroAnimationStates startingState;

        public HeroStateComponentBuilder(HeroAnimationStates state)
		{
			startingState = state;
        }

        public void BuildComponent(HeroEntityConstructionVO constructionVo)
        {
			// In the battle setup this builder is registered last, so the state is played after
			// all other components are in place.
			constructionVo.HeroConfigurator.AnimatorStateController.PlayState(startingState);
        }
    }
}
