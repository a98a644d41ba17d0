using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.Services.External.api
{
    /// <summary>
    /// PvP's balancing: its settings, the leagues and the daily rewards by lowest place.
    /// </summary>
    public interface IPvPConfigurationProvider
    {
        PvPConfigurationVO GetPvPConfiguration();

        IReadOnlyDictionary<PvPLeagues, PvPLeagueConfigurationVO> GetLeagueConfigurations();

        IReadOnlyDomainLookUpTable<int, DailyHighscoreRewardConfigurationVO> GetDailyRewards();
    }
}
