namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs
{
    /// <summary>
    /// A hero placed in a playground setup: its configuration, star value and level, and the grid cell its
    /// zone starts on (the cell's half gives its team). InGameId is the hero's id in the battle it was
    /// placed in.
    /// </summary>
    public class PlaygroundHeroVO
    {
        public int InGameId { get; set; }

        public int ConfigurationId { get; set; }

        public int StarValue { get; set; }

        public int Level { get; set; }

        public int X { get; set; }

        public int Y { get; set; }
    }
}
