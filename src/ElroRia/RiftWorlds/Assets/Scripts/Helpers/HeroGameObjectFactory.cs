using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers
{
    /// <summary>
    /// Makes a hero's model from its prefab, from the prefab's pool or as a new copy, named after the
    /// hero's configuration id.
    /// </summary>
    public class HeroGameObjectFactory : IHeroGameObjectFactory
    {
        public CharacterConfigurator Create(GameObject heroPrefab, int heroConfigId, bool pooled)
        {
            GameObject model = pooled ? heroPrefab.Spawn() : Object.Instantiate(heroPrefab);
            model.name = "Hero_" + heroConfigId;
            return model.RequireComponent<CharacterConfigurator>();
        }

        /// <summary>
        /// The model of the prefab the hero configuration names; null without a configuration or prefab.
        /// </summary>
        public CharacterConfigurator Create(int heroConfigId, bool pooled)
        {
            HeroConfigurationVO configuration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(heroConfigId);
            GameObject prefab = configuration != null ? ResourceManager.Get<GameObject>(configuration.Externals.PathPrefab) : null;
            return prefab != null ? Create(prefab, heroConfigId, pooled) : null;
        }
    }
}
