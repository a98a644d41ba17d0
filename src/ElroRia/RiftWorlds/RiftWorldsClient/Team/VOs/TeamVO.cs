using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs
{
    /// <summary>
    /// One of the player's teams as the server keeps it: its heroes in order and its leader.
    /// </summary>
    public class TeamVO
    {
        public int Id;
        public TeamTypes TeamType;
        public List<long> HeroIds = new List<long>();
        public long LeaderId;
    }
}
