using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when one side has no hero left standing, with the winning team; the end-of-battle slow motion follows.
    /// </summary>
    public class BattleEndSignal : Signal<Teams>
    {
    }
}
