using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop
{
    /// <summary>
    /// Raised when a hero on the field is chosen while heroes are placed: its in-game id.
    /// </summary>
    public class HeroSelectSignal : Signal<int>
    {
    }
}
