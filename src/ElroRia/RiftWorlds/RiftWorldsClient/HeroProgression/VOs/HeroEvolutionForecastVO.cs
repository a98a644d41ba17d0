namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs
{
    /// <summary>
    /// What evolving the chosen hero would give: its next star value, at the first level.
    /// </summary>
    public class HeroEvolutionForecastVO
    {
        public long HeroId;
        public int StarValue;
        public int Level;
    }
}
