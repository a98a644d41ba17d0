using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.WM
{
    /// <summary>
    ///     Base component of an IWindowView. Must be attached to the prefab.
    /// </summary>
    /// <remarks>
    ///     Implemented Methods link to certain events of the window closing transaction, as shown:
    ///     Window requested for close -> ViewClosing() -> Delete Prefab.
    /// </remarks>
    public abstract class BasePopup : AbstractUIView
    {
        public delegate void OnPopupClosedDelegate(BasePopup popup);
        public OnPopupClosedDelegate OnPopupClosed;
        public PopupNames PopupName { get; private set; }

        protected override void ViewClosing()
        {
            // Subscribers are told from ViewClosing. This happens after unregistering and before
            // the popup is recycled.
            if (OnPopupClosed != null)
            {
                OnPopupClosed(this);
            }
        }

        public void SetContext(TransitionContext newContext, PopupNames name)
        {
            SetContext(newContext);
            // The context is set first, so OnContextChanged runs while PopupName still holds the
            // previous value.
            PopupName = name;
        }
    }
}
