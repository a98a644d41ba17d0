/*
 * Base for chest slot views; UpdateView takes a slot holding a chest entity and does nothing here.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    // ReSharper disable once InconsistentNaming
    public class BaseChestSlotView : BaseUI
    {
        public virtual void UpdateView(SlotVO<ChestEntity> slot)
        {
        }
    }
}
