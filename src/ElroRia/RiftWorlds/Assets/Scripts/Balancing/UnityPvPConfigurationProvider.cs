/*
 * Loads PvP balancing from one asset and serves three parts of it: the general PvP configuration,
 * per-league configurations keyed by league, and daily highscore rewards keyed by minimal rank.
 * Each of the three getters checks its own field, but all share one load routine that sets all
 * three. The first call to any getter therefore fills the others as well.
 */
using System.ComponentModel;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPvPConfigurationProvider : ExternalService, IPvPConfigurationProvider
    {
        public const string PvPConfigurationPath = "Configuration/PvP/PvPConfiguration";

        private PvPConfigurationVO pvpConfiguration;
        private IReadOnlyDictionary<PvPLeagues, PvPLeagueConfigurationVO> leagueConfigurations;
        private DomainLookUpTable<int, DailyHighscoreRewardConfigurationVO> dailyRewards;

        public UnityPvPConfigurationProvider()
        {
        }

        public IReadOnlyDictionary<PvPLeagues, PvPLeagueConfigurationVO> GetLeagueConfigurations()
        {
            if(leagueConfigurations == null)
            {
                LoadConfiguration();
            }
            return leagueConfigurations;
        }

        public IReadOnlyDomainLookUpTable<int, DailyHighscoreRewardConfigurationVO> GetDailyRewards()
        {
            if(dailyRewards == null)
            {
                LoadConfiguration();
            }
            return dailyRewards;
        }

        public PvPConfigurationVO GetPvPConfiguration()
        {
            // If the asset's Configuration is null, this check stays true. Every call then reloads
            // the whole asset and rebuilds the reward table.
            if(pvpConfiguration == null)
            {
                LoadConfiguration();
            }
            return pvpConfiguration;
        }

        private void LoadConfiguration()
        {
            PvPConfigurationSO configurationSO = ResourceManager.Get<PvPConfigurationSO>(PvPConfigurationPath);
            pvpConfiguration = configurationSO.Configuration;
            leagueConfigurations = configurationSO.LeagueConfigurations.ToReadOnly();
            // Rewards are keyed by MinimalRank in a table built with ascending sort direction. How
            // ranks that fall between keys map to rewards is decided by DomainLookUpTable.
            dailyRewards = new DomainLookUpTable<int, DailyHighscoreRewardConfigurationVO>(ListSortDirection.Ascending);
            for (int i = 0; i < configurationSO.DailyRewards.Length; i++)
            {
                DailyHighscoreRewardConfigurationVO reward = configurationSO.DailyRewards[i];
                // Entries are stored through Set, and this loop does not check for repeated
                // MinimalRank values itself.
                dailyRewards.Set(reward.MinimalRank, reward);
            }
        }
    }
}
