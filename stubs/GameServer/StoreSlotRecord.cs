// Stand-in for the game server: one slot of a player's in-game store.
namespace RiftWorldsServer
{
    /// <summary>
    /// A slot: its place (the configured slot), whether it is unlocked, the item rolled for it (its
    /// place among the slot's configured items) and whether that item is sold.
    /// </summary>
    public class StoreSlotRecord
    {
        public int Index { get; set; }

        public bool Unlocked { get; set; }

        public int Item { get; set; }

        public bool Sold { get; set; }
    }
}
