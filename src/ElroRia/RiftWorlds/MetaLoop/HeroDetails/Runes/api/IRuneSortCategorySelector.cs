/*
 * Exposes a settable callback that takes the newly chosen RuneSortCategories value whenever the
 * sort category changes.
 */
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;


namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IRuneSortCategorySelector
    {
        GenericAction<RuneSortCategories> OnSortCategoryChanged { get; set; }
    }
}
