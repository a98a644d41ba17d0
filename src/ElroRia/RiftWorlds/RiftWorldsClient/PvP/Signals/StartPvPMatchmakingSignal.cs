/*
 * Declares StartPvPMatchmakingSignal, a Signal subclass whose dispatch carries no payload.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals
{
    public class StartPvPMatchmakingSignal : Signal
    {
    }
}
