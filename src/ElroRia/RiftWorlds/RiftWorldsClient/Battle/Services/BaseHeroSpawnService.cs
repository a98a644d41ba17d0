using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// What a battle's spawn service tells of the two sides' leaders: the configuration of the leader
    /// of the team the player fights with, and of the opponent's leader in a match against a player.
    /// </summary>
    public abstract class BaseHeroSpawnService
    {
        public int GetPlayerLeaderConfigurationId()
        {
            long leaderId = ServiceRegistry.Get<TeamService>().GetCurrentActiveTeam().LeaderId;
            return ServiceRegistry.Get<HeroConfigurationService>().GetCurrentPlayerHeroConfiguration(leaderId).Id;
        }

        public int GetEnemyLeaderConfigurationId()
        {
            return ServiceRegistry.Get<PvPService>().GetOpponentLeader().ConfigId;
        }
    }
}
