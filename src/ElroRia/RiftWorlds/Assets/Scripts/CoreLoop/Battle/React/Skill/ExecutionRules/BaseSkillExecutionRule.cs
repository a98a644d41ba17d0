/*
 * Base for rules that a skill checks against a target; each rule registers itself in Awake with
 * the SkillReactEntity on the same GameObject.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules
{
    public abstract class BaseSkillExecutionRule : MonoBehaviour, ISkillExecutionRule
    {
        protected SkillReactEntity skillEntity;

        protected virtual void Awake()
        {
            // A subclass that overrides Awake must call this base version, or skillEntity stays
            // null.
            this.skillEntity = this.GetComponent<SkillReactEntity>();
            this.skillEntity.SkillExecutionRules.Add(this);
        }

        public abstract bool IsFullfilled(ITarget target);
    }
}
