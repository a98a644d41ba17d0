using ElroRia.RiftWorlds.MetaLoop.Common;

namespace ElroRia.RiftWorlds.MetaLoop.Runes
{
    /// <summary>
    /// The rune set filter list.
    /// </summary>
    public class RuneSetListController : ScrollListController<RuneSetItem>
    {
        public void SelectItem(RuneSetItem item)
        {
            SelectItem(data.IndexOf(item));
        }
    }
}
