using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when a hero starts its ultimate skill.
    /// </summary>
    public class UltimateSkillActivatedSignal : Signal<IReactSkillEntity>
    {
    }
}
