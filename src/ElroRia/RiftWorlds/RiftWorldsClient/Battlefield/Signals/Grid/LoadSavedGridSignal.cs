using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid
{
    /// <summary>
    /// Asks for the team's heroes to be placed as the player placed them last.
    /// </summary>
    public class LoadSavedGridSignal : Signal
    {
    }
}
