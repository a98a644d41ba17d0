using System;

namespace ElroRia.RiftWorlds.GeneralUtilities.Helpers
{
    /// <summary>
    /// Marks a balancing field as filled from a spreadsheet cell: the one named, or the field's own
    /// name when none is given. A field that reads an entry list (a level range) names the list's
    /// field as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpreadsheetCellAttribute : Attribute
    {
        public SpreadsheetCellAttribute(string cellName = null, bool readsEntryList = false, string entryListField = null)
        {
            CellName = cellName;
            ReadsEntryList = readsEntryList;
            EntryListField = entryListField;
        }

        public string CellName { get; private set; }

        public bool ReadsEntryList { get; private set; }

        public string EntryListField { get; private set; }
    }
}
