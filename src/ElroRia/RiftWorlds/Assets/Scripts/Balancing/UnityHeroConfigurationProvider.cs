/*
 * Loads the hero collection asset on first request and turns each hero entry into a configuration
 * VO keyed by its balancing ID. The same pass registers each hero's triggers with the trigger
 * store. Later calls return the cached dictionary. Subclasses change only the asset by overriding
 * the load step and reuse the parse.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityHeroConfigurationProvider : ExternalService, IHeroConfigurationProvider
    {
        public const string HeroCollectionConfigurationPath = "Configuration/Heroes/HeroCollection";

        protected Dictionary<int, HeroConfigurationVO> heroes;

        public UnityHeroConfigurationProvider()
        {
        }

        public Dictionary<int, HeroConfigurationVO> GetHeroConfigurations()
        {
            // A null cache is the only trigger for loading. If fetching the asset throws, the
            // cache stays null and the next call tries again.
            if (heroes == null)
            {
                LoadHeroConfigurations();
            }
            return heroes;
        }

        protected virtual void LoadHeroConfigurations()
        {
            var heroCollection = ResourceManager.Get<HeroCollectionSO>(HeroCollectionConfigurationPath);
            ParseHeroes(heroCollection);
        }

        protected void ParseHeroes(HeroCollectionSO heroCollection)
        {
            heroes = new Dictionary<int, HeroConfigurationVO>();
            for (int i = 0; i < heroCollection.Heroes.Count; i++)
            {
                HeroConfigurationSO heroSO = heroCollection.Heroes[i];
                int heroId = heroSO.Balancing.Id;
                // Add throws on a duplicate ID before that hero's triggers are stored. Heroes
                // added earlier stay in the cache, and so do their triggers.
                heroes.Add(heroId, heroSO.ToHeroConfiguration());
                TriggerCollectionDataStore.SetHeroCollection(heroId, heroSO.Triggers);
            }
        }
    }
}
