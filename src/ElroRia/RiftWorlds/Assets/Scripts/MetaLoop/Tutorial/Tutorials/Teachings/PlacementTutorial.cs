/*
 * Defines a one-step tutorial in the Placement group. The step is gated on the drop-phase dialog
 * and on a battle condition, and it shows one localized message. When it completes, it runs a
 * flow-lock action.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    /// <summary>
    ///     Explains the concepts of placement requirements
    /// </summary>
    public class PlacementTutorial : ATutorial
    {
        public PlacementTutorial() : base(TutorialGroups.Placement)
        {
        }

        protected override void CreateTutorial()
        {
            // CreateStep comes from the ATutorial base; the conditions, message and completion
            // action below are all attached to the step it returns.
            var step = CreateStep();
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            step.ActivateConditions.Add(new BattleCondition(202));
            step.AddMessage("tutorial_placement_message");
            step.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
