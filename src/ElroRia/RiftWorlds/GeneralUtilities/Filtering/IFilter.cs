namespace ElroRia.RiftWorlds.GeneralUtilities.Filtering
{
    /// <summary>
    /// Decides whether an item belongs in a filtered collection.
    /// </summary>
    public interface IFilter<T>
    {
        bool Matches(T item);
    }
}
