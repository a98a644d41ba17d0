using System;
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Runes
{
    /// <summary>
    /// An entry of the rune set filter list: the set and the player's runes of it. Sets the player has
    /// runes of come first, then by set id.
    /// </summary>
    public class RuneSetItem : IComparable<RuneSetItem>
    {
        public RuneSetItem(int runeSetId, FilteredList<RuneVO> runeCollection)
        {
            RuneSetId = runeSetId;
            RuneCollection = runeCollection;
        }

        public int RuneSetId { get; private set; }

        public FilteredList<RuneVO> RuneCollection { get; private set; }

        public int NumberOfRunesInSet
        {
            get { return RuneCollection.Count; }
        }

        public int CompareTo(RuneSetItem other)
        {
            int order = (other.NumberOfRunesInSet > 0).CompareTo(NumberOfRunesInSet > 0);
            return order != 0 ? order : RuneSetId.CompareTo(other.RuneSetId);
        }
    }
}
