/*
 * Declares PvPRecordDataReceivedSignal, a Signal whose dispatch carries a PvPLeaderBoardType and
 * then a PvPRecordVO, in that order.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server
{
    public class PvPRecordDataReceivedSignal : Signal<PvPLeaderBoardType, PvPRecordVO>
    {
    }
}
