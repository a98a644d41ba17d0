/*
 * Defines a one-step tutorial in the Upgrade group. The step is gated on the hero upgrade dialog
 * and on the hero-upgrade content gate being unlocked. It shows one localized message and adds a
 * flow-lock action to run on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.HeroUpgrade;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    public class UpgradeTeachingsTutorial : ATutorial
    {
        public UpgradeTeachingsTutorial() : base(TutorialGroups.Upgrade)
        {
        }

        protected override void CreateTutorial()
        {
            var step = CreateStep();
            step.ActivateConditions.Add(new DialogCondition<HeroUpgradeDialog>());
            step.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.HERO_UPGRADE));
            step.AddMessage("tutorial_upgrade_message_1");
            
            // Added to CompletedActions rather than ActivateConditions, so it is kept as an action
            // of the step, not as one of its gates.
            step.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
