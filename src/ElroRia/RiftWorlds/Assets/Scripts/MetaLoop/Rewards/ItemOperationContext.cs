/*
 * Holds an ItemOperationStatus and an item id, both set by the constructor and read-only outside
 * the class.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards
{
	public class ItemOperationContext
	{
		public ItemOperationContext(ItemOperationStatus status, int itemId)
		{
			this.Status = status;
			this.ItemId = itemId;
		}

		public ItemOperationStatus Status { get; private set; }

		public int ItemId { get; private set; }
	}
}
