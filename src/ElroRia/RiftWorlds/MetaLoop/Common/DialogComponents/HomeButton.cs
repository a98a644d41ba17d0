using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    /// <summary>
    /// A shared button that opens the home screen unless an override action is set.
    /// </summary>
    public class HomeButton : EffectButton, IDialogComponent
    {
        public override void OnDefaultAction()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.HomeScreen, null);
        }

        /// <summary>
        /// Called by DialogComponentManager before reuse, which drops overrides and listeners a
        /// previous dialog added.
        /// </summary>
        public void Reset()
        {
            ResetOverrideAction();
            RemoveAllPressedListeners();
        }

        public void Register()
        {
        }

        public void UnRegister()
        {
        }
    }
}
