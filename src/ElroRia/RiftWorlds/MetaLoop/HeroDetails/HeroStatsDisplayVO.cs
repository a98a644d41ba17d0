/*
 * Holds one set of hero stat values for display, and the constructor copies each argument into the
 * settable property of the same meaning. HeroDetailsPanel builds two of these, base and full.
 * HeroStatsController shows each field of both side by side, except Speed, which it does not read.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails
{
    using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;

    public class HeroStatsDisplayVO
    {
        public HeroStatsDisplayVO(int hitPoints, 
                                  MoveSpeeds speed, 
                                  float damagePerAttack, 
                                  float abilityPower, 
                                  float attackSpeed, 
                                  float defense, 
                                  float resistance, 
                                  float critRate, 
                                  float critDamage)
        {
            this.HitPoints = hitPoints;
            this.Speed = speed;
            this.DamagePerAttack = damagePerAttack;
            this.AbilityPower = abilityPower;
            this.AttackSpeed = attackSpeed;
            this.Defense = defense;
            this.Resistance = resistance;
            this.CritRate = critRate;
            this.CritDamage = critDamage;
        }

        /// <summary>
        /// The only integer stat; it widens to float when passed to CreateStatString.
        /// </summary>
        public int HitPoints { get; set; }
        public MoveSpeeds Speed { get; set; }
        public float DamagePerAttack { get; set; }
        public float AbilityPower { get; set; }
        public float AttackSpeed { get; set; }
        public float Defense { get; set; }
        public float Resistance { get; set; }
        public float CritRate { get; set; }
        public float CritDamage { get; set; }
    }
}
