/*
 * Lists what runes can be sorted by: all, set or shape; All is the default value.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers
{
    public enum RuneSortCategories
    {
        All,
        Set,
        Shape,
    }
}
