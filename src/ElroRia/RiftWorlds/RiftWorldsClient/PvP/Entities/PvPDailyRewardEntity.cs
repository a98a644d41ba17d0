using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Entities
{
    /// <summary>
    /// The daily reward of the places from MinimalRank to MaximalRank on the daily board, and whether
    /// the player's place is among them.
    /// </summary>
    public class PvPDailyRewardEntity
    {
        public int MinimalRank { get; set; }

        public int MaximalRank { get; set; }

        public RewardConfigurationVO Reward { get; set; }

        public bool IsPlayerRank { get; set; }
    }
}
