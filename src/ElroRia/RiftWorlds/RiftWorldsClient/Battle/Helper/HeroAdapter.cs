/*
 * Battle-time wrapper around one hero, built from its configuration and already computed stats.
 * The constructor copies the combat stats into modifiable battle attributes and both health values
 * from the hit points. Afterwards battle code changes attributes, health, position and target
 * here, while Configuration and Stats stay as given. GetBattleAttribute lets code that names a
 * modifiable value type reach the matching attribute.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper
{
    /// <summary>
    /// A hero in battle: who it is, its side, its stats for the fight, its health, where it stands, what
    /// it aims at and the hits it dealt and took last. Its stats for the fight are battle attributes,
    /// by the kind of value they are. Rangers and mages fight from afar, the others in
    /// close combat.
    /// </summary>
    public class HeroAdapter : ITarget, IAttacker, IDamagable, IHeroHealthBarData
    {
        /// <summary>
        /// stats must be non-null and configuration must carry Behaviour, Balancing and Externals,
        /// since the constructor and derived properties read them. StarValue, Level, IsLeader and
        /// PreferredTargetType are not set here and keep their type defaults until assigned.
        /// </summary>
        public HeroAdapter(int inGameId, long heroId, Teams team, HeroConfigurationVO configuration, HeroStatsVO stats, float moveSpeed)
        {
            InGameId = inGameId;
            HeroId = heroId;
            Team = team;
            Configuration = configuration;
            Stats = stats;
            // BaseHealth keeps the starting hit points while Health takes the damage; both start
            // equal, for example 850 and 850.
            BaseHealth = stats.HitPoints;
            Health = stats.HitPoints;
            // Each attribute starts from the stat's float value at this moment, so later changes
            // to Stats do not reach the attributes.
            AttackSpeed = new BattleFloatAttribute(stats.AttackSpeed);
            AttackDamage = new BattleFloatAttribute(stats.AttackDamage);
            AbilityPower = new BattleFloatAttribute(stats.AbilityPower);
            Defense = new BattleFloatAttribute(stats.Defense);
            Resistance = new BattleFloatAttribute(stats.Resistance);
            CriticalChance = new BattleFloatAttribute(stats.CriticalChance);
            MoveSpeed = new BattleFloatAttribute(moveSpeed);
            IsInvincible = new BattleBoolAttribute();
            IsStunned = new BattleBoolAttribute();
            HeroBattleVO = new HeroBattleVO();
            // Each adapter gets its own skill repository, built from the configuration's
            // behaviour.
            SkillRepository = new SkillRepository(configuration.Behaviour);
        }

        public int InGameId { get; private set; }

        public long HeroId { get; private set; }

        public Teams Team { get; private set; }

        public HeroConfigurationVO Configuration { get; private set; }

        public int ConfigurationId
        {
            get { return Configuration.Id; }
        }

        public HeroTypes HeroType
        {
            get { return Configuration.Balancing.Type; }
        }

        public HeroStatsVO Stats { get; private set; }

        public int StarValue { get; set; }

        public int Level { get; set; }

        public bool IsLeader { get; set; }

        /// <summary>
        /// The hero's health bar floats at its height.
        /// </summary>
        public RVector3 HealthBarPosition
        {
            // This is an offset from the hero's origin, not a world position: straight up by the
            // bounds' height, so a hero 2.4 high gets (0, 2.4, 0).
            get { return new RVector3(0f, Configuration.Externals.BoundsSize.y, 0f); }
        }

        public AttackTypes AttackType
        {
            // HeroTypes is tested as bit flags: any type sharing a bit with Ranger or Mage is
            // Ranged, and every other type is Melee.
            get { return (HeroType & (HeroTypes.Ranger | HeroTypes.Mage)) != 0 ? AttackTypes.Ranged : AttackTypes.Melee; }
        }

        public float AgentRadius
        {
            // Half the bounds' width: a width of 1.2 gives a radius of 0.6.
            get { return Configuration.Externals.BoundsSize.x * 0.5f; }
        }

        public float BaseHealth { get; private set; }

        public float Health { get; set; }

        public bool IsAlive
        {
            // Health of exactly 0 counts as dead, and so does any negative value left by damage.
            get { return Health > 0; }
        }

        public BattleFloatAttribute AttackSpeed { get; private set; }

        public BattleFloatAttribute AttackDamage { get; private set; }

        public BattleFloatAttribute MoveSpeed { get; private set; }

        public BattleFloatAttribute AbilityPower { get; private set; }

        public BattleFloatAttribute Defense { get; private set; }

        public BattleFloatAttribute Resistance { get; private set; }

        public BattleFloatAttribute CriticalChance { get; private set; }

        public BattleBoolAttribute IsInvincible { get; private set; }

        public BattleBoolAttribute IsStunned { get; private set; }

        public HeroBattleVO HeroBattleVO { get; private set; }

        public SkillRepository SkillRepository { get; private set; }

        /// <summary>
        /// Changes only through UpdatePosition and holds RVector3's default until then.
        /// </summary>
        public RVector3 Position { get; private set; }

        /// <summary>
        /// Null until UpdateTarget is called.
        /// </summary>
        public ITarget CurrentTarget { get; private set; }

        public AttackPreferences PreferredTargetType { get; set; }

        public HeroHealthChangedVO LastReceivedAttack { get; set; }

        public HeroHealthChangedVO LastAttack { get; set; }

        /// <summary>
        /// The attribute of a kind of value, as the skills' balancing names it (Damage the attack damage,
        /// Attack the magic attack's ability power, FLOAT the attack speed); null for a kind the hero has
        /// none of.
        /// </summary>
        public BattleFloatAttribute GetBattleAttribute(ModifiableValueTypes type)
        {
            // The returned attribute is the same object the property holds, so modifying it
            // changes the hero's live battle stat. Callers must handle the null that any unlisted
            // type yields.
            switch (type)
            {
                case ModifiableValueTypes.Damage:
                    return AttackDamage;
                case ModifiableValueTypes.Attack:
                    return AbilityPower;
                case ModifiableValueTypes.FLOAT:
                    return AttackSpeed;
                case ModifiableValueTypes.DamageResistance:
                    return Defense;
                case ModifiableValueTypes.MagicResistance:
                    return Resistance;
                case ModifiableValueTypes.CriticalHitRate:
                    return CriticalChance;
                case ModifiableValueTypes.MovementSpeed:
                    return MoveSpeed;
                default:
                    return null;
            }
        }

        public void UpdatePosition(RVector3 position)
        {
            Position = position;
        }

        public void UpdateTarget(ITarget target)
        {
            CurrentTarget = target;
        }
    }
}
