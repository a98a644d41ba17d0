using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Helper
{
    /// <summary>
    /// The ways into the hero upgrade screen and the runes, each behind its content gate.
    /// </summary>
    public static class HeroUpgradeHelper
    {
        /// <summary>
        /// Opens the upgrade screen for the context's hero, or raises ContentGateBlockedSignal while the
        /// upgrade is locked.
        /// </summary>
        public static void GotoHeroUpgradeIfUpgradeUnlocked(HeroContext context)
        {
            if (!ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.HERO_UPGRADE))
            {
                SignalRegistry<ContentGateTypes>.Get<ContentGateBlockedSignal>().Dispatch(ContentGateTypes.HERO_UPGRADE);
                return;
            }
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.HeroUpgrade, context);
        }

        public static bool IsRuneUnlocked()
        {
            return ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.Runes);
        }
    }
}
