/*
 * Adds a new HeroReactEntity to the hero object and initializes it with the hero's data each time
 * the builder runs.
 */
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
	public class HeroReactEntityComponentBuilder : IHeroEntityComponentBuilder
	{
		public void BuildComponent(HeroEntityConstructionVO constructionVo)
		{
			HeroReactEntity heroReactEntity = constructionVo.HeroGameObject.AddComponent<HeroReactEntity>();
			heroReactEntity.Init(constructionVo.Hero);
		}
	}
}
