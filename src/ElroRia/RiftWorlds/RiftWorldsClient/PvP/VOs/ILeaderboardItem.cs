namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs
{
    /// <summary>
    /// One row of a leaderboard: the player, the team leader's hero configuration, the rank (negative
    /// when unranked) and the score.
    /// </summary>
    public interface ILeaderboardItem
    {
        long PlayerId { get; }

        string Name { get; }

        int LeaderHeroConfigId { get; }

        int Rank { get; }

        int Amount { get; }
    }
}
