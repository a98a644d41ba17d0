/*
 * Tutorial action that opens a fixed dialog by dispatching the open-dialog signal.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Opens a dialog.
    /// </summary>
    public class GoToDialogAction : BaseTutorialAction
    {
        /// <summary>
        /// The dialog to open is fixed at construction.
        /// </summary>
        private readonly DialogNames dialog;

        public GoToDialogAction(DialogNames dialog)
        {
            this.dialog = dialog;
        }

        public override void PerformAction()
        {
            // UIManager.OpenDialog handles this signal: it loads the dialog's prefab and either
            // pushes it onto the stack or returns to it if it is already open, using the context
            // passed here.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(dialog, new TransitionContext(true));
        }
    }
}
