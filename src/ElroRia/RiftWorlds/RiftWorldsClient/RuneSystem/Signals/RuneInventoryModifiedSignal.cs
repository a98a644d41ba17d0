using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Raised when the player's runes have changed.
    /// </summary>
    public class RuneInventoryModifiedSignal : Signal
    {
    }
}
