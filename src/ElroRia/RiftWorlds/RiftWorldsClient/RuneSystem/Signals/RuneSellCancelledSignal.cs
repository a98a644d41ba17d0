using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Raised when the player has not confirmed a rune's sale.
    /// </summary>
    public class RuneSellCancelledSignal : Signal
    {
    }
}
