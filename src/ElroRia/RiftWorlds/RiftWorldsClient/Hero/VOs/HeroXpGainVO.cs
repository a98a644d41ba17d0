namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs
{
    /// <summary>
    /// The XP a hero gained in a battle: the hero after it, the XP gained, how full its level's XP bar was
    /// before and is after (0 to 1), whether it reached a new level and whether it is at its maximum.
    /// </summary>
    public class HeroXpGainVO
    {
        public HeroVO Hero;
        public int Gain;
        public float OldPercentage;
        public float Percentage;
        public bool LevelUp;
        public bool MaxLevel;
    }
}
