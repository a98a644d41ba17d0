using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs
{
    /// <summary>
    /// A league's settings: the points it takes and the id of its weekly reward.
    /// </summary>
    [Serializable]
    public class PvPLeagueConfigurationVO
    {
        public int RequiredPoints;
        public int WeeklyRewardId;
    }
}
