namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs
{
    /// <summary>
    /// A playground setup: its name (none until it is saved), its battle location and the layout of its level.
    /// </summary>
    public class PlaygroundConfigurationVO
    {
        public string Name { get; set; }

        public int LocationId { get; set; }

        public int LevelLayout { get; set; }
    }
}
