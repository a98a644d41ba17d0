namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs
{
    /// <summary>
    /// A player's PvP record: the best place reached on the board, the matches won and the wins in a
    /// row, now and at best.
    /// </summary>
    public class PvPRecordVO
    {
        public int HighestRank { get; set; }

        public int WinCount { get; set; }

        public int WinStreak { get; set; }

        public int HighestStreak { get; set; }
    }
}
