/*
 * Creates a hero object, then runs a list of component builders against it. Build looks up the
 * hero by in-game id through the HeroSpawnService in the ServiceRegistry and creates its
 * configurator through the game object factory. It then fills one HeroEntityConstructionVO and
 * passes that same VO to each registered builder in the order they were added. Builders share
 * state only through that VO, so a builder that needs another's component must be registered after
 * it.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl
{
	public class HeroEntityBuilder : IHeroEntityBuilder
	{
		private readonly IHeroGameObjectFactory gameObjectFactory;
		private readonly IList<IHeroEntityComponentBuilder> componentBuilders;

		public HeroEntityBuilder()
		{
			this.gameObjectFactory = new HeroGameObjectFactory();
			this.componentBuilders = new List<IHeroEntityComponentBuilder>();
		}

		/// <summary>
		/// Duplicates are allowed, so a builder registered twice runs twice on every hero.
		/// </summary>
		public void RegisterComponentBuilder(IHeroEntityComponentBuilder componentBuilder)
		{
			this.componentBuilders.Add(componentBuilder);
		}

		public void UnregisterComponentBuilder(IHeroEntityComponentBuilder componentBuilder)
		{
			// List.Remove removes only the first matching entry and does nothing if the builder
			// was never registered.
			this.componentBuilders.Remove(componentBuilder);
		}

		public CharacterConfigurator Build(HeroEntityConstructionParameterVO parameters)
        {
			HeroEntityConstructionVO vo = new HeroEntityConstructionVO();

			HeroSpawnService service = ServiceRegistry.Get<HeroSpawnService>();
            HeroAdapter hero = service.GetHero<HeroAdapter>(parameters.HeroInGameId);
            vo.Hero = hero;
			vo.Parameters = parameters;

			// Hero and Parameters are already set here, so all four VO fields are filled before
			// any component builder reads them.
			vo.HeroConfigurator = this.gameObjectFactory.Create(hero.ConfigurationId, true);
			vo.HeroGameObject = vo.HeroConfigurator.gameObject;

			this.BuildComponents(vo);
			
            return vo.HeroConfigurator;
        }

		private void BuildComponents(HeroEntityConstructionVO vo)
		{
			for (int i = 0; i < this.componentBuilders.Count; i++)
			{
				this.componentBuilders[i].BuildComponent(vo);
			}
		}
	}
}
