using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity
{
    /// <summary>
    /// An in-game store slot as the server sent it. A price is in hard currency when it has any, else
    /// in soft currency.
    /// </summary>
    public class InGameStoreItem : IInGameStoreItem
    {
        public int Index { get; set; }

        public bool Unlocked { get; set; }

        public bool Sold { get; set; }

        public RewardVO Reward { get; set; }

        public CostVO ItemCost { get; set; }

        public ResourceTypes ItemCostResourceType
        {
            get { return GetResourceType(ItemCost); }
        }

        public CostVO SlotUnlockCost { get; set; }

        public ResourceTypes UnlockSlotResourceType
        {
            get { return GetResourceType(SlotUnlockCost); }
        }

        private static ResourceTypes GetResourceType(CostVO cost)
        {
            return cost.Currency.HardCurrencyAmount > 0 ? ResourceTypes.HardCurrency : ResourceTypes.SoftCurrency;
        }
    }
}
