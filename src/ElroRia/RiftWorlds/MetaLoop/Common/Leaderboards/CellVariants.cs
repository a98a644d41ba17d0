namespace ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards
{
    /// <summary>
    /// Looks of a leaderboard row, by rank: ranks 1 to 3 have the values 1 to 3, rank 0 and the
    /// ranks after 3 the normal row.
    /// </summary>
    public enum CellVariants
    {
        Normal = 0,
        Gold = 1,
        Silver = 2,
        Bronze = 3
    }
}
