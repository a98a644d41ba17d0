/*
 * A scroll list with tooltips over WorldmapLevel items. It adds nothing to its generic base.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList
{
    public class LevelListController : ScrollListControllerWithTooltips<WorldmapLevel>
    {
    }
}
