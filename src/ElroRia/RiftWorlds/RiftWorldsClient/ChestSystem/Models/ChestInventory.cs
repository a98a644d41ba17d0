using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models
{
    /// <summary>
    /// The player's chest slots in order, each holding a chest or nothing.
    /// </summary>
    public class ChestInventory
    {
        private readonly List<SlotVO<ChestEntity>> slots = new List<SlotVO<ChestEntity>>();

        public ChestInventory()
        {
        }

        public ChestInventory(IList<ChestEntity> slotChests)
        {
            foreach (ChestEntity chest in slotChests)
            {
                slots.Add(new SlotVO<ChestEntity>(chest));
            }
        }

        public List<SlotVO<ChestEntity>> GetSlots()
        {
            return slots;
        }

        /// <summary>
        /// The chest of an id; null when no slot holds it.
        /// </summary>
        public ChestEntity GetChest(int chestId)
        {
            SlotVO<ChestEntity> slot = slots.Find(s => !s.IsEmpty && s.Item.Id == chestId);
            return slot != null ? slot.Item : null;
        }

        /// <summary>
        /// Whether a chest is unlocking; only one unlocks at a time.
        /// </summary>
        public bool IsUnlockingChest
        {
            get { return slots.Exists(slot => !slot.IsEmpty && slot.Item.State == ChestStates.InProgress); }
        }

        public int ChestCount
        {
            get { return slots.FindAll(slot => !slot.IsEmpty).Count; }
        }

        public int AvailableChestCount
        {
            get { return slots.FindAll(slot => !slot.IsEmpty && slot.Item.State == ChestStates.Available).Count; }
        }
    }
}
