using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    /// <summary>
    /// Tutorial step that contains subtasks that need to be fulfilled before the step is finished.
    /// It also handled checking state and continuing previous grouped steps.
    /// </summary>
    public class GroupedTutorialStep : BaseTutorialStep
    {
        private List<BaseTutorialStep> steps;
        
        /// <summary>
        /// Local index into steps. When the tutorial model has data for this group,
        /// UpdateStepFromModel overwrites it with the server's CurrentStep.
        /// </summary>
        private int currentStepIndex;
        
        public GroupedTutorialStep(TutorialGroups group, BaseTutorialStep parent) : base(group, parent)
        {
            steps = new List<BaseTutorialStep>();
            currentStepIndex = 0;
        }
        
        public override int StepCount
        {
            get { return steps.Count; }
        }
        
        protected override void ChildAdded(BaseTutorialStep newChild)
        {
            steps.Add(newChild);
        }
        
        public override void Reset()
        {
            for (int i = 0; i < steps.Count; ++i)
            {
                steps[i].Reset();
            }
            // currentStepIndex is left as it is. The next UpdateStepFromModel call may replace it
            // from the model.
            State = TutorialStepStates.NEW;
        }

        public override void Process()
        {
            // Runs before the switch, so an index at or past the end turns the step FINISHED
            // before any child is indexed. With no children, the first call finishes it (0 >= 0).
            bool stepFromModel = UpdateStepFromModel();

            switch (State)
            {
                // The first call only switches to IN_PROGRESS. No child is processed until the
                // next call.
                case TutorialStepStates.NEW:
                {
                    // step is not done, set states
                    State = TutorialStepStates.IN_PROGRESS;
                    break;
                }
                case TutorialStepStates.IN_PROGRESS:
                {
                    if (steps[currentStepIndex].IsFinished)
                    {
                        // With model data, a local increment would be overwritten on the next
                        // refresh. Progress therefore goes through the signal, and the model's new
                        // CurrentStep is read back on a later call.
                        if (stepFromModel)
                        {
                            // Take the finished tutorial step and update model
                            SignalRegistry<TutorialGroups>.Get<IncrementTutorialStepSignal>().Dispatch(Group);
                        }
                        else
                        {
                            // Go to next step
                            currentStepIndex++;
                        }
                    }
                    else
                    {
                        // subtasks are not finished, continue with the first not finished one 
                        steps[currentStepIndex].Process();
                    }
                    break;
                }
                case TutorialStepStates.FINISHED:
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns whether the model holds data for this group. Marks FINISHED once the index
        /// reaches steps.Count, e.g. CurrentStep 3 with 3 children.
        /// </summary>
        private bool UpdateStepFromModel()
        {
            TutorialModel tutorialModel = ModelRegistry.Get<TutorialModel>();
            TutorialStepVO tutorialStepData = tutorialModel.GetTutorialStepData(Group);
            bool stepFromModel = tutorialStepData != null;

            if (stepFromModel)
                    currentStepIndex = tutorialStepData.CurrentStep;

            if (currentStepIndex >= steps.Count)
                State = TutorialStepStates.FINISHED;

            return stepFromModel;
        }

        /// <summary>
        /// Give the grouped tutorial step a chance to block a hook
        /// </summary>
        public override bool HandleExclusiveHook(TutorialHooks tutorialHook)
        {
            // show the next step with this hook or stay with this step
            UpdateStepFromModel();

            if (!IsFinished)
            {
                return steps[currentStepIndex].HandleExclusiveHook(tutorialHook);
            }

            return false;
        }

        /// <summary>
        /// Give the grouped tutorial step a chance to handle a hook
        /// </summary>
        public override bool HandleHook(TutorialHooks tutorialHook)
        {
            // show the next step with this hook or stay with this step
            UpdateStepFromModel();

            if (!IsFinished)
            {
                return steps[currentStepIndex].HandleHook(tutorialHook);
            }

            return false;
        }
    }
}
