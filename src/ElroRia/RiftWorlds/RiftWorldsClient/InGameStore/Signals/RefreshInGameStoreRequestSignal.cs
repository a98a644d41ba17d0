using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Asks the server to roll the in-game store's items anew before their time, for hard currency.
    /// </summary>
    public class RefreshInGameStoreRequestSignal : Signal
    {
    }
}
