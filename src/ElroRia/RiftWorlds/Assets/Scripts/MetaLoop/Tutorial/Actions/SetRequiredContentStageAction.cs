/*
 * A tutorial step that, when performed, hands the content stage chosen at construction to the
 * content stage service as the required stage.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Content.Services;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Raises the content stage the game requires as the tutorial goes on.
    /// </summary>
    public class SetRequiredContentStageAction : BaseTutorialAction
    {
        private readonly ContentStage stage;

        public SetRequiredContentStageAction(ContentStage stage)
        {
            this.stage = stage;
        }

        public override void PerformAction()
        {
            // The stage is fixed when the action is built, so each run passes the same value.
            ServiceRegistry.Get<ContentStageService>().SetRequiredContentStage(stage);
        }
    }
}
