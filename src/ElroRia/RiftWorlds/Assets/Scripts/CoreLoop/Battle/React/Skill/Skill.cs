/*
 * Exposes a skill's state and events to the React tree through the SkillReactEntity cached in
 * Start. Event handlers succeed only when both the hero's in-game id and the skill's configuration
 * id match. This keeps one hero's skills from reacting to each other or to other heroes' copies of
 * the same skill. CallCustomAction sends the event that OnCustomActionCalled listens for.
 */
using System.Diagnostics.CodeAnalysis;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Skill/", false, "")]
    public class Skill : MonoBehaviour
    {
        private SkillReactEntity skillEntity;

        public RangeBalancing Balancing { get; set; }

        private void Start()
        {
            this.skillEntity = GetComponent<SkillReactEntity>();
        }

        public NodeResult OnSkillFinished(SkillFinishedEvent evt)
        {
            if (evt.inGameId == this.skillEntity.Hero.InGameId && evt.SkillId == this.skillEntity.Configuration.Id)
            {
                return NodeResult.Success;
            }

            return NodeResult.Continue;
        }

        public NodeResult OnCustomActionCalled(CustomActionEvent evt)
        {
            if (evt.InGameId == this.skillEntity.Hero.InGameId && evt.SkillId == this.skillEntity.Configuration.Id)
            {
                return NodeResult.Success;
            }

            return NodeResult.Continue;
        }

        public void CallCustomAction()
        {
            // Carries the same pair of ids that OnCustomActionCalled compares, so this skill's own
            // handler succeeds on it.
            ReactEvent.Send(new CustomActionEvent()
            {
                InGameId = this.skillEntity.Hero.InGameId,
                SkillId = this.skillEntity.Configuration.Id
            });
        }

        public void RequiresLivingHero(bool isRequired)
        {
            this.skillEntity.RequiresLivingHero = isRequired;
        }

        public bool IsTargetInRange()
        {
            if (this.skillEntity.Target != null)
            {
                float distanceToTarget = DistanceHelper.GetDistanceBetweenEntities(this.skillEntity.Hero, this.skillEntity.Target);

                // The check is inclusive: with a Range of 5, a target at distance 5 counts as in
                // range. No target yields false.
                return distanceToTarget <= this.skillEntity.Range;
            }

            return false;
        }

        public bool IsHeroAlive()
        {
            return this.skillEntity.Hero.IsAlive;
        }

        public bool IsHeroStunned()
        {
            return this.skillEntity.Hero.IsStunned;
        }

        public void AddTargetIsEnemyRule()
        {
            // The new rule component is added to this GameObject and put into the entity's rule
            // list.
            skillEntity.SkillExecutionRules.Add(this.gameObject.AddComponent<TargetIsEnemyRule>());
        }
        
        public void AddTargetIsAllyRule()
        {
            skillEntity.SkillExecutionRules.Add(this.gameObject.AddComponent<TargetIsAllyRule>());
        }

        public bool IsExecutingSkill()
        {
            return this.skillEntity.IsExecuting;
        }
    }
}
