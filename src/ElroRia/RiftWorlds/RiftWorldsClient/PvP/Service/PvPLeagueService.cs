using System.Collections.Generic;
using System.ComponentModel;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service
{
    /// <summary>
    /// The PvP leagues as configured: the points each takes and its weekly reward, and the player's
    /// league among them.
    /// </summary>
    public class PvPLeagueService
    {
        /// <summary>
        /// The league's entity; null for a league that is not configured.
        /// </summary>
        public PvPLeagueEntity GetLeagueEntity(PvPLeagues league)
        {
            PvPLeagueConfigurationVO configuration;
            if (!ExternalDependenciesRegistry.Get<IPvPConfigurationProvider>().GetLeagueConfigurations().TryGetValue(league, out configuration))
            {
                return null;
            }
            return new PvPLeagueEntity
            {
                League = league,
                RequiredPoints = configuration.RequiredPoints,
                WeeklyReward = ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(configuration.WeeklyRewardId),
                IsPlayerLeague = league == ModelRegistry.Get<PvPRuntimeModel>().Rank.League
            };
        }

        /// <summary>
        /// The leagues by the points they take, in the direction given.
        /// </summary>
        public List<PvPLeagueEntity> GetLeagues(ListSortDirection direction)
        {
            List<PvPLeagueEntity> leagues = new List<PvPLeagueEntity>();
            foreach (PvPLeagues league in ExternalDependenciesRegistry.Get<IPvPConfigurationProvider>().GetLeagueConfigurations().Keys)
            {
                leagues.Add(GetLeagueEntity(league));
            }
            leagues.Sort((a, b) => direction == ListSortDirection.Ascending ? a.RequiredPoints.CompareTo(b.RequiredPoints) : b.RequiredPoints.CompareTo(a.RequiredPoints));
            return leagues;
        }

        /// <summary>
        /// The place of the player's league among the leagues from the highest down.
        /// </summary>
        public int GetPlayerLeagueIndex()
        {
            return GetLeagues(ListSortDirection.Descending).FindIndex(league => league.IsPlayerLeague);
        }
    }
}
