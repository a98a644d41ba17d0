using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when a hero's ultimate skill has ended.
    /// </summary>
    public class UltimateSkillFinishedSignal : Signal<IReactSkillEntity>
    {
    }
}
