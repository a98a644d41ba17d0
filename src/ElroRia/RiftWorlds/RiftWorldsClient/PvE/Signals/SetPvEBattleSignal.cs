/*
 * Declares SetPvEBattleSignal, a Signal whose dispatch carries one IPvEBattleEntity.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals
{
    public class SetPvEBattleSignal : Signal<IPvEBattleEntity>
    {
    }
}
