using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server
{
    /// <summary>
    /// Asks the server to sell the item of an in-game store slot, by slot.
    /// </summary>
    public class BuyInGameStoreItemRequestSignal : Signal<int>
    {
    }
}
