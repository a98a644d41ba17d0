using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid
{
    /// <summary>
    /// Asks for the battle grid to be built from its setup.
    /// </summary>
    public class BuildGridSignal : Signal
    {
    }
}
