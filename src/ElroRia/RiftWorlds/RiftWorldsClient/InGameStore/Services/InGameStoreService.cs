using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services
{
    /// <summary>
    /// The in-game store as the server last sent it: its slots, the seconds until it rolls new items,
    /// and whether it holds items the player has not seen.
    /// </summary>
    public class InGameStoreService
    {
        private readonly List<IInGameStoreItem> items = new List<IInGameStoreItem>();

        public bool NewItemsAvailable { get; private set; }

        public float SecondsTillNextRefresh { get; private set; }

        public IList<IInGameStoreItem> GetStoreItems()
        {
            return items;
        }

        public bool CanAffordItem(IInGameStoreItem item)
        {
            return ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(item.ItemCost);
        }

        /// <summary>
        /// Whether a slot can be unlocked: it is locked, and every slot before it is unlocked.
        /// </summary>
        public bool CanUnlockItem(IInGameStoreItem item)
        {
            if (item.Unlocked)
            {
                return false;
            }
            foreach (IInGameStoreItem other in items)
            {
                if (other.Index < item.Index && !other.Unlocked)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CanAffordSlotUnlocking(IInGameStoreItem item)
        {
            return ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(item.SlotUnlockCost);
        }

        /// <summary>
        /// Keeps the flag; new items raise PresentNewInGameItemsAvailableToastSignal.
        /// </summary>
        public void SetNewItemsAvailable(bool newItemsAvailable)
        {
            NewItemsAvailable = newItemsAvailable;
            if (newItemsAvailable)
            {
                SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().Dispatch();
            }
        }
    }
}
