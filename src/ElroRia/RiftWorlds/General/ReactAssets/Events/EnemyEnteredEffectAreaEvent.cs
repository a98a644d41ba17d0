using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    /// <summary>
    /// Sent when a unit comes into an effect area. SkillId is the id of the area.
    /// </summary>
    public class EnemyEnteredEffectAreaEvent : ReactEvent
    {
        public IAttacker Attacker;
        public ITarget Target;
        public int SkillId;
    }
}
