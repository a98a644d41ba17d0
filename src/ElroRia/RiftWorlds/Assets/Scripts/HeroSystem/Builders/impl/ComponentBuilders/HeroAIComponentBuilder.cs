/*
 * Gives a hero its AI by adding a Reactor that runs the React asset loaded from the path in the
 * hero's behaviour configuration, at the tick duration set in the constructor.
 */
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
    public class HeroAIComponentBuilder : IHeroEntityComponentBuilder
    {
        /// <summary>
        /// The value is copied into each Reactor when it is built, so a later change affects only
        /// heroes built after it.
        /// </summary>
        public float TickDuration;

        public HeroAIComponentBuilder(float tickDuration)
        {
            TickDuration = tickDuration;
        }

        public void BuildComponent(HeroEntityConstructionVO constructionVo)
        {
			string path = constructionVo.Hero.Configuration.Behaviour.PathReactAI;
			ReactAsset reactAsset = ResourceManager.Get<ReactAsset>(path);
			Reactor reactor = constructionVo.HeroGameObject.AddComponent<Reactor>();
			reactor.ReactAsset = reactAsset;
			reactor.TickDuration = TickDuration;
        }
    }
}
