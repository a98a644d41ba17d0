/*
 * Builds a one-step tutorial for the DailyDungeon group in CreateTutorial through the base class's
 * CreateStep. The step has two activate conditions, a level-up popup and the unlocked daily
 * dungeon shortcut button gate, plus a localization message key and the flow-lock action added on
 * completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.MetaLoop.LevelUp;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    public class DailyDungeonTutorial : ATutorial
    {
        public DailyDungeonTutorial() : base(TutorialGroups.DailyDungeon)
        {
        }

        protected override void CreateTutorial()
        {
            var dialogStep = CreateStep();
            dialogStep.ActivateConditions.Add(new PopupCondition<PlayerLevelUpDialog>());
            dialogStep.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.DailyDungeonShortcutButton));
            dialogStep.AddMessage("tutorial_dailydungeon_message");
            // The flow lock sits on the single step created here, so it belongs to the same step
            // that shows the message.
            dialogStep.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
