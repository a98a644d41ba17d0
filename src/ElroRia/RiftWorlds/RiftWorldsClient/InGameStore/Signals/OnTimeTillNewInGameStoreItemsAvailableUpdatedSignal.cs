using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Raised every second with the seconds until the in-game store rolls new items.
    /// </summary>
    public class OnTimeTillNewInGameStoreItemsAvailableUpdatedSignal : Signal<float>
    {
    }
}
