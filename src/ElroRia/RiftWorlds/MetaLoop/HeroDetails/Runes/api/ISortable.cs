/*
 * Holds a sort direction, ascending or descending, that can be both read and written.
 */
using System.ComponentModel;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface ISortable
    {
        ListSortDirection SortDirection { get;  set; }
    }
}
