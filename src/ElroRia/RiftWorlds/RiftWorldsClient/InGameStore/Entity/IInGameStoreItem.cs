using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity
{
    /// <summary>
    /// A slot of the in-game store: its place, whether it is unlocked and its item sold, the item's
    /// reward and price, and the price of unlocking the slot.
    /// </summary>
    public interface IInGameStoreItem
    {
        int Index { get; }

        bool Unlocked { get; }

        bool Sold { get; }

        RewardVO Reward { get; }

        CostVO ItemCost { get; }

        ResourceTypes ItemCostResourceType { get; }

        CostVO SlotUnlockCost { get; }

        ResourceTypes UnlockSlotResourceType { get; }
    }
}
