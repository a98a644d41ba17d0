using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals.Server
{
    /// <summary>
    /// Asks the server to power up a rune, by rune id, the hero it is on (-1 for none) and whether the
    /// power-up is the guaranteed one, paid in hard currency.
    /// </summary>
    public class RunePowerupRequestSignal : Signal<int, long, bool>
    {
    }
}
