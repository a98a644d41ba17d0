using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    /// <summary>
    /// Sent when a unit leaves an effect area, or the area runs out with the unit inside. SkillId is the id of the area.
    /// </summary>
    public class EnemyLeftEffectAreaEvent : ReactEvent
    {
        public IAttacker Attacker;
        public ITarget Target;
        public int SkillId;
    }
}
