/*
 * Met while the content gate service reports the given ContentGateTypes entry as unlocked. The
 * type is fixed at construction, and the service is fetched from the registry on every poll.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class ContentUnlockedCondition : BaseTutorialCondition
    {
        private readonly ContentGateTypes contentType;

        public ContentUnlockedCondition(ContentGateTypes contentType)
        {
            this.contentType = contentType;
        }

        public override bool IsConditionFulfilled()
        {
            ContentGateService contentGateService = ServiceRegistry.Get<ContentGateService>();
            return contentGateService.IsContentUnlocked(contentType);
        }
    }
}
