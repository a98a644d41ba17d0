/*
 * Carries the chosen store item to the confirmation popup, which reads StoreItem back through
 * GetContext when it initializes.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore
{
    public class InGameStoreConfirmationPopupContext : TransitionContext
    {
        public IInGameStoreItem StoreItem;

        public InGameStoreConfirmationPopupContext(IInGameStoreItem storeItem)
        {
            StoreItem = storeItem;
        }
    }
}
