using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service
{
    /// <summary>
    /// The daily board's rewards: each configured reward covers the places from its lowest place up to
    /// the next reward's (the last one its own place only), marked where the player's daily place falls.
    /// </summary>
    public class PvPDailyRewardService
    {
        public List<PvPDailyRewardEntity> GetDailyRewards()
        {
            PvPRankVO playerRank = ServiceRegistry.Get<PvPLeaderboardService>().GetCurrentPlayerRank(PvPLeaderBoardType.PVP_DAILY_LEADERBOARD);
            List<DailyHighscoreRewardConfigurationVO> configurations = new List<DailyHighscoreRewardConfigurationVO>();
            foreach (KeyValuePair<int, DailyHighscoreRewardConfigurationVO> reward in ExternalDependenciesRegistry.Get<IPvPConfigurationProvider>().GetDailyRewards())
            {
                configurations.Add(reward.Value);
            }

            List<PvPDailyRewardEntity> rewards = new List<PvPDailyRewardEntity>();
            for (int i = 0; i < configurations.Count; i++)
            {
                int minimalRank = configurations[i].MinimalRank;
                int maximalRank = i + 1 < configurations.Count ? configurations[i + 1].MinimalRank - 1 : minimalRank;
                rewards.Add(new PvPDailyRewardEntity
                {
                    MinimalRank = minimalRank,
                    MaximalRank = maximalRank,
                    Reward = ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(configurations[i].RewardId),
                    IsPlayerRank = playerRank != null && playerRank.Rank >= minimalRank && playerRank.Rank <= maximalRank
                });
            }
            return rewards;
        }

        /// <summary>
        /// The index of the reward of the player's daily place; 0 when the place earns none.
        /// </summary>
        public int GetPlayerRankIndex()
        {
            return System.Math.Max(0, GetDailyRewards().FindIndex(reward => reward.IsPlayerRank));
        }
    }
}
