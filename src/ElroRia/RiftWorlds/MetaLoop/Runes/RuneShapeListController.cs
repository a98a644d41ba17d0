/*
 * Lets the shape list be selected by item: it finds the item's index in data and passes that index
 * to the base class's index overload. An item not in data gives index -1.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Runes
{
    /// <summary>
    /// The rune shape filter list.
    /// </summary>
    public class RuneShapeListController : ScrollListController<RuneShapeItemVO>
    {
        public void SelectItem(RuneShapeItemVO item)
        {
            SelectItem(data.IndexOf(item));
        }
    }
}
