namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.VOs
{
    /// <summary>
    /// A slot of the player's and what it holds; empty without an item.
    /// </summary>
    public class SlotVO<T> where T : class
    {
        public SlotVO(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }

        public bool IsEmpty
        {
            get { return Item == null; }
        }
    }
}
