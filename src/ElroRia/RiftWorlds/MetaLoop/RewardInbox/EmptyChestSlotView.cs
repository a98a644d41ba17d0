/*
 * Empty chest slot view that adds nothing to BaseChestSlotView.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class EmptyChestSlotView : BaseChestSlotView
    {
        public EmptyChestSlotView()
        {
    
        }
    }
}
