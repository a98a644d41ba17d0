// Stand-in for the game server: a player's chests as the server keeps them.
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// The player's chests: the chest slots in order (null for an empty one), the free chests and the
    /// crown chest.
    /// </summary>
    public class ChestsRecord
    {
        public List<ChestRecord> Slots { get; set; }

        public FreeChestsRecord FreeChests { get; set; }

        public CrownChestRecord CrownChest { get; set; }
    }

    /// <summary>
    /// A chest in a slot: its id, its chest configuration, its state (the client's ChestStates names:
    /// LOCKED, InQueue while it waits for the unlocking chest, UNLOCKING, Available) and when its unlock
    /// ends (Unix seconds) once it has started.
    /// </summary>
    public class ChestRecord
    {
        public const string Locked = "LOCKED";
        public const string InQueue = "InQueue";
        public const string Unlocking = "UNLOCKING";
        public const string Available = "Available";

        public int Id { get; set; }

        public int ConfigId { get; set; }

        public string State { get; set; }

        public long UnlockEndTime { get; set; }
    }

    /// <summary>
    /// The free chests waiting to be opened and, below the capacity, when the next one comes (Unix
    /// seconds).
    /// </summary>
    public class FreeChestsRecord
    {
        public int Amount { get; set; }

        public long NextFreeChestTime { get; set; }
    }

    /// <summary>
    /// The crown points gathered, those the last battle added, and until when (Unix seconds; 0 for none)
    /// the crown chest cools down after it was opened.
    /// </summary>
    public class CrownChestRecord
    {
        public int CrownPoints { get; set; }

        public int DeltaCrownPoints { get; set; }

        public long CooldownEndTime { get; set; }
    }
}
