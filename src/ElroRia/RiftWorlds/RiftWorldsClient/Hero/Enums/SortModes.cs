namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums
{
    /// <summary>
    /// How hero lists are sorted.
    /// </summary>
    public enum SortModes
    {
        LevelAndRank,
        Rarity
    }
}
