/*
 * Met once the content stage service reports that the required content is loaded. Each poll also
 * sets the service's HasReachedLockPoint to the opposite of that result, so it stays true while
 * the content is missing.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Content.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class RequiredContentStageLoadedCondition : BaseTutorialCondition
    {
        public RequiredContentStageLoadedCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            var contentStageService = ServiceRegistry.Get<ContentStageService>();
            contentStageService.HasReachedLockPoint = !contentStageService.RequiredContentLoaded();
            return contentStageService.RequiredContentLoaded();
        }
    }
}
