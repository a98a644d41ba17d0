/*
 * Builds a two-step drop reminder tutorial for the DropingHero group. The first step has a disable
 * condition on PvE progress, activate conditions on the drop-phase dialog, auto-drop use and
 * whether another hero can be spawned, and a message key. The second step has no conditions or
 * message and only adds the flow-lock action on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    public class DropHeroReminderTutorial : ATutorial
    {
        public DropHeroReminderTutorial() : base(TutorialGroups.DropingHero)
        {
        }

        protected override void CreateTutorial()
        {
            var firstStep = CreateStep();
            // Disable conditions are kept in their own list apart from the activate conditions;
            // the progress value 103 is passed through unchanged.
            firstStep.DisableConditions.Add(new PvEProgressReachedCondition(103));
            firstStep.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            firstStep.ActivateConditions.Add(new AutoDropUsedCondition());
            firstStep.ActivateConditions.Add(new CanSpawnAnotherHeroCondition());
            firstStep.AddMessage("tutorial_dropreminder_message_1");

            // The flow lock goes on this trailing step, not on firstStep as it does in the
            // single-step tutorials beside it.
            var lastStep = CreateStep();
            lastStep.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
