using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals
{
    /// <summary>
    /// Asks the server to open an unlocking chest now, by chest id and the hard currency price
    /// shown.
    /// </summary>
    public class CollectChestWithHardCurrencySignal : Signal<int, int>
    {
    }
}
