using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// A hero's balancing, from the balancing spreadsheet: its configuration id, name, role, rarity and
    /// world, its base stats at star value 1 and level 1, its walking speed, the radius of its
    /// navigation agent and its mana cost in battle.
    /// </summary>
    [Serializable]
    public class HeroBalancingConfigurationVO
    {
        public int Id;
        public string HeroName;
        public HeroTypes Type;
        public Rarities Rarity;
        public Worlds World;
        public float HitPoints;
        public float AttackDamage;
        public float AbilityPower;
        public float Defense;
        public float Resistance;
        public float AttackSpeed;
        public float CriticalChance;
        public float CriticalDamage;
        public MoveSpeeds MoveSpeedTier;
        public float NavMeshAgentRadius;
        public int BaseManaValue;

        /// <summary>
        /// The cells the hero takes on the battle grid, one unless configured.
        /// </summary>
        public int GridRows = 1;
        public int GridColumns = 1;
    }
}
