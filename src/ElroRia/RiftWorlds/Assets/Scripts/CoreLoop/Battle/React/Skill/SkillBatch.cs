/*
 * React branch node that runs its children in order as one skill execution, waiting while the
 * entity is not executing. A failing child, or the last child succeeding, ends the skill. Ending
 * resets the animator speed and hero layers when those components exist, then tells the entity
 * that execution has finished.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using React;
using React.Animation;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [Serializable]
    [ReactNode(true)]
    public class SkillBatch: BranchNode
    {
        private SkillReactEntity skillEntity;

        private bool hasStarted;

        private Animate animate;
        private BattleField battleField;

        protected override NodeResult ExecuteRunning()
        {
            // Returning Continue here keeps the node idle until the entity starts executing.
            if (!this.skillEntity.IsExecuting)
            {
                return NodeResult.Continue;
            }

            // Index 0 means the first child is active, so the start log belongs to the first step.
            if (this.currentIndex == 0)
            {
                StartSkill();
                this.hasStarted = true;
            }

            while (true)
            {
                // Children that succeed at once all run in the same tick. Continue resumes at the
                // same child on the next tick.
                var result = GetResultFromChild(ActiveChild);

                switch (result)
                {
                    case NodeResult.Failure:
                        EndSkill();
                        return NodeResult.Failure;
                    case NodeResult.Continue:
                        return NodeResult.Continue;
                    case NodeResult.Success:
                        if (NextChild())
                            continue;
                        EndSkill();
                        return NodeResult.Success;
                    default:
                        return NodeResult.Continue;
                }
            }
        }

        public override void Reset()
        {
            // Components are fetched again from the reactor's GameObject on every reset, before
            // the base reset runs.
            this.skillEntity = this.Reactor.gameObject.GetComponent<SkillReactEntity>();
            this.animate = this.Reactor.gameObject.GetComponent<Animate>();
            this.battleField = this.Reactor.gameObject.GetComponent<BattleField>();

            base.Reset();

            this.hasStarted = false;
        }

        private void StartSkill()
        {
            Log.Info(LogCategory.BATTLE, (short)BattlePart.SKILLS, "SkillStart : " + this.skillEntity.name + " IngameId:" + skillEntity.Hero.InGameId);

            if (!this.hasStarted)
            {
                this.hasStarted = true;
            }
        }

        private void EndSkill()
        {
            Log.Info(LogCategory.BATTLE, (short)BattlePart.SKILLS, "SkillEnd : " + this.skillEntity.name + " IngameId:" + skillEntity.Hero.InGameId);

            if (this.animate != null)
            {
                this.animate.ResetAnimatorSpeed();
            }

            if (this.battleField != null)
            {
                this.battleField.ResetHeroLayers();
            }
            
            // FinishExecution comes after the visual resets, so the entity is marked finished
            // last.
            this.skillEntity.FinishExecution();

            this.hasStarted = false;
        }

        public override string IconName => "decorator";
    }
}
