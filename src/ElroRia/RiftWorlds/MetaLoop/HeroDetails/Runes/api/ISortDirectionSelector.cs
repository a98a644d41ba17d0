/*
 * Adds to ISortable's direction property a settable callback that receives the new
 * ListSortDirection when the direction changes.
 */
using System.ComponentModel;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface ISortDirectionSelector : ISortable
    {
        GenericAction<ListSortDirection> OnSortDirectionChanged { get; set; }
    }
}
