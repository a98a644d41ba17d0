/*
 * Defines a one-step tutorial for the PvP home screen dialog. After PvP content is unlocked and
 * while the required content stage is below Core, it sets that stage to Core and shows a loading
 * UI until the stage is loaded.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials
{
    /// <summary>
    /// Tutorial to download the last contentstage, when Entering the PvP HomeScreen, after the PvP unlock.
    /// </summary>
    public class DownloadLastStepInPvPHomeScreen : ATutorial
    {
        public DownloadLastStepInPvPHomeScreen() : base(TutorialGroups.DownloadLastStepInPvPHome)
        { }

        protected override void CreateTutorial()
        {
            TutorialStep step = CreateStep();

            // No PvE progress check here; the PvP unlock gate takes its place.
            step.ActivateConditions.Add(new DialogCondition<PvPHomeScreenDialog>());
            step.ActivateConditions.Add(new RequiredContentStageBelowCondition(ContentStage.Core));
            step.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.PlayerVersusPlayer));

            step.ActivateActions.Add(new SetRequiredContentStageAction(ContentStage.Core));
            step.ActivateActions.Add(new ShowLoadingUIAction(true));

            step.CompletedConditions.Add(new RequiredContentStageLoadedCondition());

            // Same completion as the PvE variant: hide the loading UI, then call the flow-lock
            // action with null.
            step.CompletedActions.Add(new ShowLoadingUIAction(false));
            step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
        }
    }
}
