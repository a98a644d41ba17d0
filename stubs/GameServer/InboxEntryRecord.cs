// Stand-in for the game server: an entry of a player's reward inbox as the server keeps it.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// An inbox entry: its id and the reward parts it holds, each {type (the client's RewardTypes name),
    /// itemId, amount}.
    /// </summary>
    public class InboxEntryRecord
    {
        public long Id { get; set; }

        public List<RewardPartRecord> Rewards { get; set; }
    }
}
