/*
 * Declares PvPGetLeaderboardDataSignal, a Signal whose dispatch carries one PvPLeaderBoardType
 * value from the protobuf data types.
 */
using ElroRia.RiftWorlds.Communication.Signals;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Signals.Server
{
    public class PvPGetLeaderboardDataSignal : Signal<PvPLeaderBoardType>
    {
    }
}
