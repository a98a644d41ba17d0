/*
 * Declares MessageBoxResultActionSignal, a Signal whose dispatch carries one
 * MessageBoxResultActionTypes value.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals
{
    public class MessageBoxResultActionSignal : Signal<MessageBoxResultActionTypes>
    {
    }
}
