using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Asks the server to sell a rune, by rune id and the PvE battle whose reward it is (-1 for none).
    /// </summary>
    public class RuneSellSignal : Signal<int, int>
    {
    }
}
