using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers
{
    /// <summary>
    /// Makes a hero's model from its prefab (given, or the one its configuration names), from the
    /// prefab's pool or as a new copy, named after the hero's configuration id.
    /// </summary>
    public class HeroGameObjectFactory : IHeroGameObjectFactory
    {
        public CharacterConfigurator Create(GameObject heroPrefab, int heroConfigId, bool pooled)
        {
            GameObject model = pooled ? heroPrefab.Spawn() : Object.Instantiate(heroPrefab);
            model.name = "Hero_" + heroConfigId;
            return model.RequireComponent<CharacterConfigurator>();
        }

        public CharacterConfigurator Create(int heroConfigId, bool pooled)
        {
            string prefabPath = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(heroConfigId).Externals.PathPrefab;
            return Create(ResourceManager.Get<GameObject>(prefabPath), heroConfigId, pooled);
        }
    }
}
