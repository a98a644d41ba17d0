// Stand-in for the game server: one of a player's teams as the server keeps it.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// A team: its id, what it is for (the client's TeamTypes name: Battle or PvP), its heroes in order
    /// and its leader (-1 for none).
    /// </summary>
    public class TeamRecord
    {
        public int Id { get; set; }

        public string TeamType { get; set; }

        public List<long> HeroIds { get; set; }

        public long LeaderId { get; set; }
    }
}
