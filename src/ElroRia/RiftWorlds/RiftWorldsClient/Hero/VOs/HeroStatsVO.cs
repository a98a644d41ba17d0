namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs
{
    /// <summary>
    /// A hero's stats at a star value and level.
    /// </summary>
    public class HeroStatsVO
    {
        public int Star;
        public int Level;
        public float HitPoints;
        public float AttackDamage;
        public float AbilityPower;
        public float Defense;
        public float Resistance;
        public float AttackSpeed;
        public float CriticalChance;
        public float CriticalDamage;
    }
}
