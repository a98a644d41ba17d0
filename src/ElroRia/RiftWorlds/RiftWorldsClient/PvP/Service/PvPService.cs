using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service
{
    /// <summary>
    /// The player's PvP matches.
    /// </summary>
    public class PvPService
    {
        /// <summary>
        /// The team of the opponent of the match being played; null outside a match.
        /// </summary>
        public TeamVO GetOpponentTeam()
        {
            return ModelRegistry.Get<PvPRuntimeModel>().OpponentTeam;
        }
    }
}
