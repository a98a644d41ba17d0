using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services
{
    /// <summary>
    /// Which parts of the game the player has reached: a part opens at the level its gate names, and a
    /// part without a gate is always open. From its creation on it answers ContentGateBlockedSignal with a
    /// message box of the level that opens the part.
    /// </summary>
    public class ContentGateService
    {
        public ContentGateService()
        {
            SignalRegistry<ContentGateTypes>.Get<ContentGateBlockedSignal>().AddListener(ShowUnlockLevel);
        }

        public bool IsContentUnlocked(ContentGateTypes contentGate)
        {
            return ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Level >= GetContentUnlockLevel(contentGate);
        }

        /// <summary>
        /// The player level a part opens at; 0 for a part without a gate.
        /// </summary>
        public int GetContentUnlockLevel(ContentGateTypes contentGate)
        {
            foreach (ContentGateVO gate in ExternalDependenciesRegistry.Get<IContentGateConfigurationProvider>().GetContentGates())
            {
                if (gate.Type == contentGate)
                {
                    return gate.UnlockLevel;
                }
            }
            return 0;
        }

        private void ShowUnlockLevel(ContentGateTypes contentGate)
        {
            MessageBoxContext message = new MessageBoxContext(MessageBoxTypes.OK, MessageBoxAppearances.Standard, "messagebox_title_information",
                global::Core.Localization.Localize.Text("contentgate_tooltip_level", GetContentUnlockLevel(contentGate)));
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.MessageBox, message);
        }
    }
}
