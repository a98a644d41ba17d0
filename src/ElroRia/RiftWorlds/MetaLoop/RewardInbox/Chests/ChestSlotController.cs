/*
 * Shows one chest slot by switching between a chest view and an empty-slot view according to the
 * slot's IsEmpty flag, then passing the slot to whichever view is shown. Both child views are
 * looked up in Awake, so UpdateView has to come after Awake.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class ChestSlotController : BaseUI
    {
        private ChestItemView chestSlot;
        private EmptyChestSlotView emptySlot;

        public ChestSlotController()
        {
            
        }

        protected override void Awake()
        {
            base.Awake();

            chestSlot = GetUIComponent<ChestItemView>("ChestSlot");
            emptySlot = GetUIComponent<EmptyChestSlotView>("EmptySlot");
        }

        public virtual void UpdateView(SlotVO<ChestEntity> slot)
        {
            chestSlot.SetVisible(!slot.IsEmpty);
            emptySlot.SetVisible(slot.IsEmpty);

            if (slot.IsEmpty)
            {
                emptySlot.UpdateView(slot);
            }
            else
            {
                chestSlot.UpdateView(slot);
            }
        }
    }
}
