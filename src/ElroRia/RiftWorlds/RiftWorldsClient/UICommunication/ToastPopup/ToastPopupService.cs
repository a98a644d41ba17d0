using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup
{
    /// <summary>
    /// Turns the client's notices into toasts from its creation on: new items in the in-game store
    /// (PresentNewInGameItemsAvailableToastSignal) show a toast through ShowToastPopupSignal.
    /// </summary>
    public class ToastPopupService
    {
        public ToastPopupService()
        {
            SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().AddListener(OnNewInGameStoreItems);
        }

        private static void OnNewInGameStoreItems()
        {
            ToastPopupDataVO toast = new ToastPopupDataVO
            {
                Type = ToastPopupTypes.NewInGameStoreItems,
                Title = "toast_ingamestore_title",
                Text = "toast_ingamestore_text"
            };
            SignalRegistry<ToastPopupDataVO>.Get<ShowToastPopupSignal>().Dispatch(toast);
        }
    }
}
