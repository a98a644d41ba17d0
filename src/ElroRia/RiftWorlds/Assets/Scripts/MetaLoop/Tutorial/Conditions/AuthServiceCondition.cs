using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Model;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions
{
    /// <summary>
    /// Fulfilled while the player's account is signed in with the service, or, asked for unlinked, while
    /// it is not.
    /// </summary>
    public class AuthServiceCondition : BaseTutorialCondition
    {
        private readonly AuthServiceTypes authService;
        private readonly bool linked;

        public AuthServiceCondition(AuthServiceTypes authService, bool linked = true)
        {
            this.authService = authService;
            this.linked = linked;
        }

        public override bool IsConditionFulfilled()
        {
            return (ModelRegistry.Get<AccountModel>().AccountVO.AuthServiceType == authService) == linked;
        }
    }
}
