using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.VOs
{
    /// <summary>
    /// A playground setup: its name (none until it is saved), its battle location, the layout of its level and the heroes placed on both halves.
    /// </summary>
    public class PlaygroundConfigurationVO
    {
        public string Name { get; set; }

        public int LocationId { get; set; }

        public int LevelLayout { get; set; }

        public List<PlaygroundHeroVO> Heroes { get; set; } = new List<PlaygroundHeroVO>();
    }
}
