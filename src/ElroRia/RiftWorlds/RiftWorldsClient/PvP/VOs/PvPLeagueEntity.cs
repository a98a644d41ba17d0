using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs
{
    /// <summary>
    /// A PvP league: the points it takes, its weekly reward, and whether the player is in it.
    /// </summary>
    public class PvPLeagueEntity
    {
        public PvPLeagues League { get; set; }

        public int RequiredPoints { get; set; }

        public RewardConfigurationVO WeeklyReward { get; set; }

        public bool IsPlayerLeague { get; set; }
    }
}
