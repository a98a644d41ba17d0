using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop
{
    /// <summary>
    /// Drops the current selection of the hero drop phase, such as a chosen hero and its path.
    /// </summary>
    public class SelectionResetSignal : Signal
    {
    }
}
