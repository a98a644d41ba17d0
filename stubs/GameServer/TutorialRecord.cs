// Stand-in for the game server: a player's progress through the tutorials as the server keeps it.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// The step each tutorial group the player started is at, by group name, and the groups finished.
    /// </summary>
    public class TutorialRecord
    {
        public Dictionary<string, int> Steps { get; set; } = new Dictionary<string, int>();

        public List<string> Finished { get; set; } = new List<string>();
    }
}
