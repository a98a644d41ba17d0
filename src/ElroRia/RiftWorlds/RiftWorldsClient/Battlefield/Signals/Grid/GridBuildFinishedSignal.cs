using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid
{
    /// <summary>
    /// Raised when the battle grid was built, with its cells.
    /// </summary>
    public class GridBuildFinishedSignal : Signal<BattleFieldGridVO>
    {
    }
}
