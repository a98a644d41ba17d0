/*
 * Tutorial action that shows or hides the loading overlay by dispatching its signal.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.LoadingOverlay.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Shows the loading overlay's spinner while the tutorial waits, or hides it.
    /// </summary>
    public class ShowLoadingUIAction : BaseTutorialAction
    {
        /// <summary>
        /// The default is true, so the parameterless form shows the overlay and passing false hides
        /// it.
        /// </summary>
        private readonly bool isActive;

        public ShowLoadingUIAction(bool isActive = true)
        {
            this.isActive = isActive;
        }

        public override void PerformAction()
        {
            // The InfiniteLoading state is sent whether the overlay is being shown or hidden.
            SignalRegistry<bool, LoadingOverlayContext>.Get<ShowLoadingOverlaySignal>()
                .Dispatch(isActive, new LoadingOverlayContext(LoadingOverlayStates.InfiniteLoading));
        }
    }
}
