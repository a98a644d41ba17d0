/*
 * Declares PvPMatchStateUpdatedSignal, a Signal whose dispatch carries one PvPMatchStates value.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server
{
    public class PvPMatchStateUpdatedSignal : Signal<PvPMatchStates>
    {
    }
}
