using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.VOs
{
    /// <summary>
    /// An entry of the rune shape filter list: the shape and the player's runes of it. Entries order by
    /// shape.
    /// </summary>
    public class RuneShapeItemVO : IComparable<RuneShapeItemVO>
    {
        public RuneShapeItemVO(RuneTypes runeShapeType, FilteredList<RuneVO> runeCollection)
        {
            RuneShapeType = runeShapeType;
            RuneCollection = runeCollection;
        }

        public RuneTypes RuneShapeType { get; private set; }

        public FilteredList<RuneVO> RuneCollection { get; private set; }

        public int RuneAmount
        {
            get { return RuneCollection.Count; }
        }

        public int CompareTo(RuneShapeItemVO other)
        {
            return RuneShapeType.CompareTo(other.RuneShapeType);
        }
    }
}
