// Stand-in for the game server: an entry of a player's reward inbox as the server keeps it.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// An inbox entry: its id, who sent it (a text id of the client's), when it expires (Unix seconds; 0
    /// for never) and the reward parts it holds. An entry is of the type of its first part.
    /// </summary>
    public class InboxEntryRecord
    {
        public int Id { get; set; }

        public string Sender { get; set; }

        public long ExpirationTimestamp { get; set; }

        public List<RewardPartRecord> Rewards { get; set; }
    }
}
