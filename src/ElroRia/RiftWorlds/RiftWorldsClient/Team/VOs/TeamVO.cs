using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs
{
    /// <summary>
    /// One of the player's teams as the server keeps it: its heroes in order and its leader.
    /// </summary>
    public class TeamVO
    {
        public int Id;
        public TeamTypes? TeamType;
        public InternalList<long> HeroIds = new InternalList<long>();
        public long LeaderId;
    }
}
