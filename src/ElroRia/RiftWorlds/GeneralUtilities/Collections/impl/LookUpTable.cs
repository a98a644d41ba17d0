/*
 * Stores one inner dictionary per column, each mapping row keys to values. SetValue creates a
 * column on first use, and columns are never removed. Every read goes through TryGetValue, which
 * needs both the column and the row to exist. Missing pairs fall back to DefaultValue as it is at
 * the time of the call, so changing it changes what every missing pair returns.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.GeneralUtilities.Collections.impl
{
    /// <summary>
    /// Values keyed by a column and a row. Setting a pair again replaces its value; reading a missing
    /// pair gives DefaultValue.
    /// </summary>
    public class LookUpTable<TColumnKey, TRowKey, TValueType> : ILookUpTable<TColumnKey, TRowKey, TValueType>
    {
        private readonly Dictionary<TColumnKey, Dictionary<TRowKey, TValueType>> columns =
            new Dictionary<TColumnKey, Dictionary<TRowKey, TValueType>>();

        public TValueType DefaultValue { get; set; }

        public IEnumerable<TColumnKey> GetColumnKeys()
        {
            // Only columns that have had a SetValue appear. The key collections are live views, so
            // they change with later SetValue calls.
            return columns.Keys;
        }

        /// <summary>
        /// The row keys set in the given column, none for an unknown column.
        /// </summary>
        public IEnumerable<TRowKey> GetRowKeys(TColumnKey columnKey)
        {
            Dictionary<TRowKey, TValueType> rows;
            if (columns.TryGetValue(columnKey, out rows))
            {
                return rows.Keys;
            }
            // A new empty array, so callers can iterate without checking for null.
            return new TRowKey[0];
        }

        public TValueType GetValue(TColumnKey columnKey, TRowKey rowKey)
        {
            TValueType value;
            if (TryGetValue(columnKey, rowKey, out value))
            {
                return value;
            }
            return DefaultValue;
        }

        public bool TryGetValue(TColumnKey columnKey, TRowKey rowKey, out TValueType value)
        {
            Dictionary<TRowKey, TValueType> rows;
            // A column that exists but lacks the row also falls through to the default.
            if (columns.TryGetValue(columnKey, out rows) && rows.TryGetValue(rowKey, out value))
            {
                return true;
            }
            // The out value is DefaultValue rather than default(TValueType), so GetValue and
            // TryGetValue agree.
            value = DefaultValue;
            return false;
        }

        public void SetValue(TColumnKey columnKey, TRowKey rowKey, TValueType value)
        {
            Dictionary<TRowKey, TValueType> rows;
            if (!columns.TryGetValue(columnKey, out rows))
            {
                rows = new Dictionary<TRowKey, TValueType>();
                columns.Add(columnKey, rows);
            }
            rows[rowKey] = value;
        }
    }
}
