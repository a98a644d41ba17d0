/*
 * Unity asset that holds hero progression balancing: a maximum star level, an int-to-int max level
 * map, evolution costs and four flattened look-up tables.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class HeroProgressionConfigurationSO : ScriptableObject
    {
        public int MaxStarLevel;
        
        [System.Serializable]
        public class MaxLevelDictionary : global::Assets.SerializableDictionary<int, int>
        {
        }

        public MaxLevelDictionary MaxLevels;

        public EvolutionCostsVO[] EvolutionCosts;

        /// <summary>
        /// Created inline, so these tables are never null on a new asset; call Deserialize on one
        /// to query it.
        /// </summary>
        public IntIntIntLookUpTable HeroRequiredXpLookUp = new IntIntIntLookUpTable();
        public IntIntFloatLookUpTable HeroAttributeProgressionLookup = new IntIntFloatLookUpTable();
        public IntIntIntLookUpTable HeroPowerUpXpGainLookup = new IntIntIntLookUpTable();
        public IntIntIntLookUpTable HeroPowerUpCostsLookup = new IntIntIntLookUpTable();
    }
}
