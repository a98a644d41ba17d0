using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Helpers.Pooling;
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
    }
}
