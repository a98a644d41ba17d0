/*
 * Signal whose listeners receive a single bool.
 */
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Cheats
{
    public class HideFightPhaseUICheatSignal : Signal<bool>
    {
    }
}
