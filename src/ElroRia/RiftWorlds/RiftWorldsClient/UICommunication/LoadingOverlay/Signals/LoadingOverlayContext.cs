using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.LoadingOverlay.Signals
{
    /// <summary>
    /// How the loading overlay shows: a spinner, or the progress of a download.
    /// </summary>
    public class LoadingOverlayContext
    {
        public LoadingOverlayContext(LoadingOverlayStates loadingOverlayState)
        {
            LoadingOverlayState = loadingOverlayState;
        }

        public LoadingOverlayStates LoadingOverlayState { get; private set; }
    }
}
