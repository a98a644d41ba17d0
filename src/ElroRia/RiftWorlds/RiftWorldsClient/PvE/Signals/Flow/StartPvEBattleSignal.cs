/*
 * Declares StartPvEBattleSignal, a Signal whose dispatch carries a single int payload.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals.Flow
{
    public class StartPvEBattleSignal : Signal<int>
    {
    }
}
