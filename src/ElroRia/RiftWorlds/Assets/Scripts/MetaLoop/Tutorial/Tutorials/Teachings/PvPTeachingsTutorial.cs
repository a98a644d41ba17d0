/*
 * Defines a one-step tutorial in the PvP group. The step is gated on the player level-up popup and
 * on the PvP content gate being unlocked. It shows one localized message and adds a flow-lock
 * action to run on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.LevelUp;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    public class PvPTeachingsTutorial : ATutorial
    {
        public PvPTeachingsTutorial() : base(TutorialGroups.PvP)
        {
        }

        protected override void CreateTutorial()
        {
            var step = CreateStep();
            step.ActivateConditions.Add(new PopupCondition<PlayerLevelUpDialog>());
            // The content gate type passed here selects which unlock the condition checks; the
            // Upgrade teaching uses the same condition with HERO_UPGRADE.
            step.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.PVP));
            step.AddMessage("tutorial_pvp_message_1");

            step.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
