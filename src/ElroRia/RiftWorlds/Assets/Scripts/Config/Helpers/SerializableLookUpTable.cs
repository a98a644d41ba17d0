/*
 * Stores a two-key look-up table as a flat list of column, row and value entries that Unity can
 * serialize. Serialize flattens a live table into the list, and Deserialize rebuilds a table from
 * it.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.impl;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config.Helpers
{
    [System.Serializable]
    public class SerializableLookUpTable<TColumnKey, TRowKey, TValueType, TEntryType>
        where TEntryType : SerializableLookUpTable<TColumnKey, TRowKey, TValueType, TEntryType>.Entry, new()
    {
        public List<TEntryType> Entries = new List<TEntryType>();

        /// <summary>
        /// The list is cleared first, so a table whose column 1 holds rows 1 and 2 yields exactly
        /// two entries, ordered column by column.
        /// </summary>
        public void Serialize(LookUpTable<TColumnKey, TRowKey, TValueType> lookUpTable)
        {
            Entries.Clear();

            foreach (var columnKey in lookUpTable.GetColumnKeys())
            {
                foreach (var rowKey in lookUpTable.GetRowKeys(columnKey))
                {
                    TValueType value = lookUpTable.GetValue(columnKey, rowKey);

                    Entries.Add(new TEntryType { ColumnKey = columnKey, RowKey = rowKey, Value = value });
                }
            }
        }

        public LookUpTable<TColumnKey, TRowKey, TValueType> Deserialize()
        {
            // Each call builds a fresh table, so edits to it never reach Entries.
            var result = new LookUpTable<TColumnKey, TRowKey, TValueType>();

            for (var i = 0; i < Entries.Count; i++)
            {
                var entry = Entries[i];

                result.SetValue(entry.ColumnKey, entry.RowKey, entry.Value);
            }

            return result;
        }

        [System.Serializable]
        public class Entry
        {
            public TColumnKey ColumnKey;
            public TRowKey RowKey;
            public TValueType Value;
        }
    }
}
