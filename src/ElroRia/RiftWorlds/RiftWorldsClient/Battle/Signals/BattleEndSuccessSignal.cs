using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised once the battle has ended, after its slow motion, with the winning team.
    /// </summary>
    public class BattleEndSuccessSignal : Signal<Teams>
    {
    }
}
