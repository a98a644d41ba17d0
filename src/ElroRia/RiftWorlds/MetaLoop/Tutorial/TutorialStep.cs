/*
 * Implements one tutorial step as a three-state machine driven by repeated Process calls. It stays
 * Pending until every activate condition holds, stays Active until every completed condition
 * holds, then becomes Completed, running the matching action list on each move. Disable conditions
 * can cut a step straight to Completed. Hook actions let outside code trigger a per-hook action
 * while the step is not finished. AddMessage and AddMaskedElement fill the lists in pairs, so a
 * shown message or pointer is tied to its closing condition or hiding action.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialStep : BaseTutorialStep
    {
        /// <summary>
        /// Checked before the state switch; an empty list never disables the step.
        /// </summary>
        public List<BaseTutorialCondition> DisableConditions;
        public List<BaseTutorialCondition> ActivateConditions;
        public List<BaseTutorialAction> ActivateActions;
        public List<BaseTutorialCondition> CompletedConditions;
        public List<BaseTutorialAction> CompletedActions;

        /// <summary>
        /// Each map holds one action per hook. Dictionary.Add throws on a duplicate hook, so no
        /// further Init action can be added once the resume constructor has set one.
        /// </summary>
        public Dictionary<TutorialHooks, BaseTutorialAction> ExclusiveHookActions;
        public Dictionary<TutorialHooks, BaseTutorialAction> HookActions;

        public TutorialStep(BaseTutorialStep parent) : base(TutorialGroups.None, parent)
        {
            DisableConditions = new List<BaseTutorialCondition>();
            ActivateConditions = new List<BaseTutorialCondition>();
            CompletedConditions = new List<BaseTutorialCondition>();
            ActivateActions = new List<BaseTutorialAction>();
            CompletedActions = new List<BaseTutorialAction>();

            HookActions = new Dictionary<TutorialHooks, BaseTutorialAction>();
            ExclusiveHookActions = new Dictionary<TutorialHooks, BaseTutorialAction>();

            // Every step starts its activation with a flow-lock action for the parent, so actions
            // the builder adds later run after it.
            ActivateActions.Add(new SetTutorialFlowLockAction(parent));
        }

        public TutorialStep(BaseTutorialStep parent, int resumeIndex) : this(parent)
        {
            // parent must not be null here, since its Group is read.
            HookActions.Add(TutorialHooks.Init, new SetTutorialStepAction(parent.Group, resumeIndex));
        }

        public override void Process()
        {
            // Disable takes priority over the switch and skips CompletedActions entirely. Each
            // call makes at most one transition, so a step whose activate and completed conditions
            // both hold needs two calls to reach Completed.
            if (State != TutorialStepStates.Completed && AllDisableConditionsMet())
            {
                State = TutorialStepStates.Completed;
            }
            else
            {
                switch (State)
                {
                    case TutorialStepStates.Pending:
                        if (AllActivateConditionsMet())
                        {
                            PerformAllActivateActions();
                            State = TutorialStepStates.Active;
                        }

                        break;

                    case TutorialStepStates.Active:
                        if (AllCompletedConditionsMet())
                        {
                            PerformAllCompletedActions();
                            State = TutorialStepStates.Completed;
                        }

                        break;

                    case TutorialStepStates.Completed:
                    default:
                        break;
                }
            }
        }

        public override bool HandleExclusiveHook(TutorialHooks tutorialHook)
        {
            return HandleHooksInternal(ExclusiveHookActions, tutorialHook);
        }

        public override bool HandleHook(TutorialHooks tutorialHook)
        {
            return HandleHooksInternal(HookActions, tutorialHook);
        }

        private bool HandleHooksInternal(Dictionary<TutorialHooks, BaseTutorialAction> hooks, TutorialHooks tutorialHook)
        {
            // Returns true only when the step is not finished and an action is mapped to the hook,
            // after running that action.
            if (!IsFinished)
            {
                BaseTutorialAction hookAction = null;
                if (hooks.TryGetValue(tutorialHook, out hookAction))
                {
                    hookAction.PerformAction();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only conditions are reset; the action lists are left as they are.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            for (int i = 0; i < DisableConditions.Count; i++)
            {
                DisableConditions[i].Reset();
            }

            for (int i = 0; i < ActivateConditions.Count; i++)
            {
                ActivateConditions[i].Reset();
            }

            for (int i = 0; i < CompletedConditions.Count; i++)
            {
                CompletedConditions[i].Reset();
            }
        }

        public void AddMessage(string message, float delay = 0f, bool preventHiding = false)
        {
            ActivateActions.Add(new ShowMessageAction(new TutorialMessage(message) { Delay = delay, PreventHiding = preventHiding }));
            // Each call also adds one more message-box-closed condition to completion.
            CompletedConditions.Add(new MessageBoxClosedCondition());
        }

        public void AddMaskedElement(ITutorialPointerElement maskedElement, bool activate = true)
        {
            if (activate)
            {
                ActivateActions.Add(new PointAtElementAction(maskedElement));
            }
            else
            {
                // With activate false, the pointer is shown only at completion, just before the
                // HidePointerAction added below runs in the same list.
                CompletedActions.Add(new PointAtElementAction(maskedElement));
            }

            CompletedActions.Add(new HidePointerAction());
        }

        private bool AllDisableConditionsMet()
        {
            if (DisableConditions.Count <= 0)
            {
                return false;
            }

            return ConditionHelper.AllConditionsMet(DisableConditions);
        }

        private bool AllActivateConditionsMet()
        {
            return ConditionHelper.AllConditionsMet(ActivateConditions);
        }

        private bool AllCompletedConditionsMet()
        {
            return ConditionHelper.AllConditionsMet(CompletedConditions);
        }

        private void PerformAllActivateActions()
        {
            ActionHelper.PerformAllActions(ActivateActions);
        }

        public void PerformAllCompletedActions()
        {
            ActionHelper.PerformAllActions(CompletedActions);
        }
    }
}
