using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals
{
    /// <summary>
    /// What blocks the player's input; several can block at once. The world map's level panel blocks and
    /// lifts input as the dialog that holds it, so its slide-in ends the block of the map's zoom.
    /// </summary>
    [Flags]
    public enum BlockingSources
    {
        None = 0,
        Dialog = 1,
        Quest = 2,
        WorldMap = Dialog
    }
}
