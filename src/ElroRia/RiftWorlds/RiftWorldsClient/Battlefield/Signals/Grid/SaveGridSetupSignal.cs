using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid
{
    /// <summary>
    /// Asks for the player's placement of the team's heroes to be kept for the next battle.
    /// </summary>
    public class SaveGridSetupSignal : Signal
    {
    }
}
