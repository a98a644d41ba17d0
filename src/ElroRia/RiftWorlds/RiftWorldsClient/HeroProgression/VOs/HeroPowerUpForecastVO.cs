namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs
{
    /// <summary>
    /// What powering up the chosen hero with its food would give: its level and XP within that level,
    /// the XP that level needs, and the whole levels gained (the view adds the fraction of the next).
    /// </summary>
    public class HeroPowerUpForecastVO
    {
        public long HeroId;
        public int Level;
        public int CurrentXp;
        public int RequiredXpToNextLevel;
        public float LevelDelta;
    }
}
