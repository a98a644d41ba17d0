/*
 * Met while the content stage service's required content stage is below belowStage, with both enum
 * values compared as ints. For example, a required stage of 2 against a belowStage of 3 passes,
 * while 3 against 3 does not.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.RiftWorldsClient.Content.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class RequiredContentStageBelowCondition : BaseTutorialCondition
    {
        public ContentStage belowStage;
        public RequiredContentStageBelowCondition(ContentStage belowStage)
        {
            this.belowStage = belowStage;
        }

        public override bool IsConditionFulfilled()
        {
            ContentStageService contentStageService = ServiceRegistry.Get<ContentStageService>();
            int requiredContent = (int)contentStageService.GetRequiredContentStage();
            return requiredContent < (int)belowStage;
        }
    }
}
