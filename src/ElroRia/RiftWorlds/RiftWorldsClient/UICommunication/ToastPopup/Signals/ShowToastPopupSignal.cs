using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.Signals
{
    /// <summary>
    /// Queues a toast notice; the notices show one after another.
    /// </summary>
    public class ShowToastPopupSignal : Signal<ToastPopupDataVO>
    {
    }
}
