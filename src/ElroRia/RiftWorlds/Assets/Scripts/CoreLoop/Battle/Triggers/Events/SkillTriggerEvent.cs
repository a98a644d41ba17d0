/*
 * Trigger event naming a caster and a target with their transforms. EventSource reports Skill, and
 * the camera listener focuses on the caster's id rather than the target's.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events
{
    public class SkillTriggerEvent : TriggerEvent
    {
        public SkillTriggerEvent(string triggerTag, TriggerTypes triggerType)
            : base(triggerTag, triggerType)
        {
        }

        public override TriggerSourceTypes EventSource
        {
            get { return TriggerSourceTypes.Skill; }
        }

        public Transform CasterTransform;
        public Transform TargetTransform;

        public ITriggerTarget Caster;
        public ITriggerTarget Target;
    }
}
