using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals
{
    /// <summary>
    /// Raised when the server has rolled the in-game store's items anew.
    /// </summary>
    public class RefreshInGameStoreCompleteSignal : Signal
    {
    }
}
