using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.LoadingOverlay.Signals
{
    /// <summary>
    /// Shows (true) or hides the loading overlay, in the way the context tells.
    /// </summary>
    public class ShowLoadingOverlaySignal : Signal<bool, LoadingOverlayContext>
    {
    }
}
