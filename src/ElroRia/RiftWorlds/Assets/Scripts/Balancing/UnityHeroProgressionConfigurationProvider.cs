/*
 * Serves hero progression balancing from one configuration asset: level caps, required XP,
 * attribute modifiers, power-up XP gain and cost, the star cap, and evolution costs. Each public
 * getter first calls Initialize. On the first call it loads the asset and builds every lookup;
 * after that it returns at once, so the fields below are only valid after that call. Values keyed
 * by star level alone live in dictionaries, and values keyed by star level and level live in
 * two-key tables deserialized from the asset. The level cap, attribute modifier and evolution cost
 * getters log a missing entry and return a fallback value.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Collections;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityHeroProgressionConfigurationProvider : ExternalService, IHeroProgressionConfigurationProvider
    {
        public const string HeroProgressionVoFile = "Configuration/HeroProgressionConfiguration";

        /// <summary>
        /// Guards the one-time load in Initialize. It is set before loading, so a load that throws
        /// partway is not attempted again.
        /// </summary>
        private bool initialized;
        private int maxHeroStarLevel;
        private IDictionary<int, EvolutionCostsVO> evolutionCosts;
        private IDictionary<int, int> maxLevels;
        private ILookUpTable<int, int, int> requiredXpProgressionLookUp;
        private ILookUpTable<int, int, float> attributeProgressionLookup;
        private ILookUpTable<int, int, int> powerUpXpGainLookup;
        private ILookUpTable<int, int, int> powerUpXpCostsLookup;

        public UnityHeroProgressionConfigurationProvider()
        {
        }

        /// <summary>
        /// Returns the cap for the star level. When the star level has no entry, it logs an error
        /// and returns 0; for example, an unlisted star level 9 yields 0.
        /// </summary>
        public int GetMaximumLevel(int starLevel)
        {
            Initialize();
            int maximumLevel;
            if (!maxLevels.TryGetValue(starLevel, out maximumLevel))
            {
                maximumLevel = 0;
                Log.Error(LogCategory.GameLogic, 1, string.Format("[{0}] Could not get maximum level for star level '{1}'!",
                    typeof(UnityHeroProgressionConfigurationProvider).Name, starLevel));
            }
            return maximumLevel;
        }

        public int GetRequiredXp(int starLevel, int level)
        {
            Initialize();
            return requiredXpProgressionLookUp.GetValue(starLevel, level);
        }

        public float GetAttributeModifier(int starLevel, int level)
        {
            Initialize();
            float attributeModifier;
            // A missing (star level, level) pair falls back to 1 and logs an error. The XP getters
            // instead return whatever their table's GetValue gives.
            if (!attributeProgressionLookup.TryGetValue(starLevel, level, out attributeModifier))
            {
                attributeModifier = 1f;
                Log.Error(LogCategory.GameLogic, 1, string.Format(
                    "[{0}] Could not get the attribute modifier for star level '{1}' and level '{2}'!",
                    typeof(UnityHeroProgressionConfigurationProvider).Name, starLevel, level));
            }
            return attributeModifier;
        }

        public int GetPowerUpXpGain(int starLevel, int level)
        {
            Initialize();
            return powerUpXpGainLookup.GetValue(starLevel, level);
        }

        public int GetPowerUpXpCost(int starLevel, int level)
        {
            Initialize();
            return powerUpXpCostsLookup.GetValue(starLevel, level);
        }

        public int GetMaxHeroStarLevel()
        {
            Initialize();
            return maxHeroStarLevel;
        }

        /// <summary>
        /// Builds a cost whose currency gets 0 as its first argument and the star level's SCCost as
        /// its second. An unknown star level logs an error and leaves the second argument at 0.
        /// </summary>
        public CostVO GetEvolutionCost(int starLevel)
        {
            Initialize();
            int scCosts = 0;

            EvolutionCostsVO evolutionCost;
            if (evolutionCosts.TryGetValue(starLevel, out evolutionCost))
            {
                scCosts = evolutionCost.SCCost;
            }
            else
            {
                Log.Error(LogCategory.GameLogic, 1, string.Format(
                    "[{0}] Could not find evolution cost for starLevel '{1}'!",
                    typeof(UnityHeroProgressionConfigurationProvider).Name, starLevel));
            }

            return new CostVO()
            {
                Currency = new CurrencyVO(0, scCosts)
            };
        }

        private void Initialize()
        {
            if(initialized)
            {
                return;
            }
            initialized = true;
            
            HeroProgressionConfigurationSO config = ResourceManager.Get<HeroProgressionConfigurationSO>(HeroProgressionVoFile);

            maxHeroStarLevel = config.MaxStarLevel;
            maxLevels = config.MaxLevels;

            evolutionCosts = new Dictionary<int, EvolutionCostsVO>();
            for (int i = 0; i < config.EvolutionCosts.Length; i++)
            {
                EvolutionCostsVO evolutionCost = config.EvolutionCosts[i];
                // Keyed by the star count the evolution leads to. The indexer lets a later entry
                // with the same NewHeroStars replace an earlier one instead of throwing.
                evolutionCosts[evolutionCost.NewHeroStars] = evolutionCost;
            }

            requiredXpProgressionLookUp = config.HeroRequiredXpLookUp.Deserialize();
            // Only the required-XP table is given a default of -1. The other three tables keep
            // whatever default their deserialization sets.
            requiredXpProgressionLookUp.DefaultValue = -1;
            attributeProgressionLookup = config.HeroAttributeProgressionLookup.Deserialize();
            powerUpXpGainLookup = config.HeroPowerUpXpGainLookup.Deserialize();
            powerUpXpCostsLookup = config.HeroPowerUpCostsLookup.Deserialize();
        }
    }
}
