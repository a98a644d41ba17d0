namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.api
{
    /// <summary>
    /// Values keyed by a column and a row; a missing pair reads as DefaultValue.
    /// </summary>
    public interface ILookUpTable<TColumnKey, TRowKey, TValueType>
    {
        TValueType DefaultValue { get; set; }

        TValueType GetValue(TColumnKey columnKey, TRowKey rowKey);

        bool TryGetValue(TColumnKey columnKey, TRowKey rowKey, out TValueType value);
    }
}
