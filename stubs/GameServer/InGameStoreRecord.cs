// Stand-in for the game server: a player's in-game store as the server keeps it.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// The in-game store: its slots as last rolled, when (Unix seconds) it rolls new items, and whether
    /// it holds items the player has not seen. A store without slots has not been rolled yet.
    /// </summary>
    public class InGameStoreRecord
    {
        public bool NewItemsAvailable { get; set; }

        public long RefreshTime { get; set; }

        public List<StoreSlotRecord> Slots { get; set; }
    }
}
