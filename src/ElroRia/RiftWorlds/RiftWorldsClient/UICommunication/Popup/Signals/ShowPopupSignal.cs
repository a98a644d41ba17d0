/*
 * Declares ShowPopupSignal, a Signal whose dispatch carries one PopupDataVO as its payload.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals
{
    public class ShowPopupSignal : Signal<PopupDataVO>
    {
    }
}
