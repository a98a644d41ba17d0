using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Model
{
    /// <summary>
    /// The PvP match being played: the opponent and the team it fights with.
    /// </summary>
    public class PvPRuntimeModel : BaseModel
    {
        public long OpponentId { get; set; }

        public TeamVO OpponentTeam { get; set; }
    }
}
