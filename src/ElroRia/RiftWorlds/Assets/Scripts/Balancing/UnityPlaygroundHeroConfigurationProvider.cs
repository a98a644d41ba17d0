/*
 * Reuses the hero provider's caching and parsing and only points the load at the playground hero
 * collection asset.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPlaygroundHeroConfigurationProvider : UnityHeroConfigurationProvider
    {
        public const string PlaygroundHeroCollectionConfigurationPath = "Configuration/Heroes/PlaygroundHeroCollection";

        public UnityPlaygroundHeroConfigurationProvider()
        {
        }

        protected override void LoadHeroConfigurations()
        {
            var heroCollection = ResourceManager.Get<HeroCollectionSO>(PlaygroundHeroCollectionConfigurationPath);
            // ParseHeroes also registers these heroes' triggers in the shared trigger store, just
            // as the base load does.
            ParseHeroes(heroCollection);
        }
    }
}
