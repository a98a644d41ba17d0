using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs
{
    /// <summary>
    /// The daily reward from a place on the daily board down to the next entry's place.
    /// </summary>
    [Serializable]
    public class DailyHighscoreRewardConfigurationVO
    {
        public int MinimalRank;
        public int RewardId;
    }
}
