/*
 * Builds heroes for battle by wrapping a HeroEntityBuilder that has a fixed set of component
 * builders. They run in registration order for each hero: positioning, mirroring, navigation,
 * React entity, AI, skills and scaling, with the Birth animation state last. Build forwards
 * straight to the wrapped builder and returns its configurator.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl
{
    public class BattleHeroEntityBuilder : IHeroEntityBuilder
    {
        private readonly IHeroEntityBuilder builder;

        public BattleHeroEntityBuilder()
        {
            HeroEntityBuilder heroFactory = new HeroEntityBuilder();
			heroFactory.RegisterComponentBuilder(new HeroPositioningComponentBuilder());
			heroFactory.RegisterComponentBuilder(new HeroMirrorComponentBuilder());
			heroFactory.RegisterComponentBuilder(new HeroNavMeshAgentComponentBuilder());
			heroFactory.RegisterComponentBuilder(new HeroReactEntityComponentBuilder());
			// 0.1 is the tick duration given to every hero's Reactor.
			heroFactory.RegisterComponentBuilder(new HeroAIComponentBuilder(0.1f));
			heroFactory.RegisterComponentBuilder(new HeroSkillComponentBuilder());
			heroFactory.RegisterComponentBuilder(new HeroBattleScalingComponentBuilder());
			heroFactory.RegisterComponentBuilder(new HeroStateComponentBuilder(HeroAnimationStates.Birth));

			builder = heroFactory;
        }

        public CharacterConfigurator Build(HeroEntityConstructionParameterVO parameters)
        {
			return builder.Build(parameters);
        }
    }
}
