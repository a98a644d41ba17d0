/*
 * Defines a one-step tutorial for the battle result dialog with a PvE result screen context. While
 * the required content stage is still below Core and the HIVE world's PvE progress is reached, it
 * raises that stage to Core and shows a loading UI until the stage has loaded.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials
{
    /// <summary>
    /// Tutorial to download the last contentstage, when Entering the PvE ResultScreen, after the player has reached the required PvE progress
    /// </summary>
    public class DownloadLastStepInPvEResultScreen : ATutorial
    {
        public DownloadLastStepInPvEResultScreen() : base(TutorialGroups.DownloadLastStepInPvEResult)
        { }

        protected override void CreateTutorial()
        {
            TutorialStep step = CreateStep();

            // All four conditions must hold in the same check before the step activates.
            step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());
            step.ActivateConditions.Add(new RequiredContentStageBelowCondition(ContentStage.Core));
            step.ActivateConditions.Add(new PvEProgressReachedCondition(Worlds.HIVE));

            step.ActivateActions.Add(new SetRequiredContentStageAction(ContentStage.Core));
            // These run after the flow-lock action the step's constructor adds with the root.
            step.ActivateActions.Add(new ShowLoadingUIAction(true));

            step.CompletedConditions.Add(new RequiredContentStageLoadedCondition());

            step.CompletedActions.Add(new ShowLoadingUIAction(false));
            // Completion hides the loading UI and passes null to the flow-lock action, where
            // activation passed the root.
            step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
        }
    }
}
