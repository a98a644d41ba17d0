using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// A rune drop of the configuration: the set and shape of the rune it gives and its range of stars.
    /// </summary>
    [Serializable]
    public class RuneDropConfigVO
    {
        public int Id;
        public int RuneSetId;
        public int RuneTypeId;
        public int MinStars;
        public int MaxStars;
    }
}
