namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.api
{
    /// <summary>
    /// A dictionary its holder hands out for reading only.
    /// </summary>
    public interface IReadOnlyDictionary<TKey, TValue> : System.Collections.Generic.IReadOnlyDictionary<TKey, TValue>
    {
    }
}
