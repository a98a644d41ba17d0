using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api
{
    /// <summary>
    /// Makes a hero's model from its prefab, given or the one its configuration names.
    /// </summary>
    public interface IHeroGameObjectFactory
    {
        CharacterConfigurator Create(GameObject heroPrefab, int heroConfigId, bool pooled);

        CharacterConfigurator Create(int heroConfigId, bool pooled);
    }
}
