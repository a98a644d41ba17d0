/*
 * Back button shared between dialogs: its default action dispatches a CloseDialogSignal, and Reset
 * clears any override action and pressed listeners left by the dialog that used it before.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    /// <summary>
    /// Control class for the Back Button.
    /// </summary>
    public class BackButton : EffectButton, IDialogComponent
    {
        public override void OnDefaultAction()
        {
            SignalRegistry.Get<CloseDialogSignal>().Dispatch();
        }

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
