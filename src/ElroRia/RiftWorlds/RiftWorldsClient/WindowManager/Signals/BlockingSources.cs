using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals
{
    /// <summary>
    /// What blocks the player's input; several can block at once.
    /// </summary>
    [Flags]
    public enum BlockingSources
    {
        None = 0,
        Dialog = 1,
        Quest = 2,
        WorldMap = 4
    }
}
