/*
 * Serializable configuration of one enemy unit: id, star level and level are public fields, with
 * both levels starting at 1, and are exposed read-only through IBattleUnitEntity. Mana cost and
 * hero type are not stored. Each read looks the hero configuration up again by ConfigurationId
 * through HeroConfigurationService, so they follow whatever balancing that service currently
 * holds.
 */
using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// An enemy of a battle's wave as configured. Enemies order by their mana, the cheapest first.
    /// </summary>
    [Serializable]
    public class BattleUnitConfigurationVO : IBattleUnitEntity, IComparable
    {
        public int ConfigurationId;
        public int StarLevel = 1;
        public int Level = 1;

        int IBattleUnitEntity.ConfigurationId
        {
            get { return ConfigurationId; }
        }

        int IBattleUnitEntity.StarLevel
        {
            get { return StarLevel; }
        }

        int IBattleUnitEntity.Level
        {
            get { return Level; }
        }

        public int ManaCost
        {
            get { return Balancing.BaseManaValue; }
        }

        public HeroTypes HeroType
        {
            get { return Balancing.Type; }
        }

        private HeroBalancingConfigurationVO Balancing
        {
            get { return ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(ConfigurationId).Balancing; }
        }

        /// <summary>
        /// Orders by mana cost alone: a unit costing 3 sorts before one costing 5, and equal costs
        /// compare as 0. other must be an IBattleUnitEntity, because it is cast before its ManaCost
        /// is read.
        /// </summary>
        public int CompareTo(object other)
        {
            return ManaCost.CompareTo(((IBattleUnitEntity)other).ManaCost);
        }
    }
}
