using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;

namespace ElroRia.RiftWorlds.General.ReactAssets.Events
{
    /// <summary>
    /// Sent every interval of an effect area for each unit inside it. SkillId is the id of the area.
    /// </summary>
    public class EffectAreaTickEvent : ReactEvent
    {
        public IAttacker Attacker;
        public ITarget Target;
        public int SkillId;
    }
}
