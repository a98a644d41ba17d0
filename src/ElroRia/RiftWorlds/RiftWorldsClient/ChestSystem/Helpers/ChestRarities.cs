namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers
{
    /// <summary>
    /// A chest's rarity, which its icon and rewards follow.
    /// </summary>
    public enum ChestRarities
    {
        Common,
        Rare,
        Epic
    }
}
