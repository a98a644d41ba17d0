/*
 * Steps the selection forward or backward with wraparound. With 3 items, next from 2 gives 0, and
 * previous from 0 gives 2. From -1, next gives 0.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.impl
{
    public class CycleListSelector<TDataType> : BaseListSelector<TDataType>
    {
        public void SelectNext()
        {
            SelectedIndex = (SelectedIndex + 1) % data.Count;
        }

        public void SelectPrevious()
        {
            int index = SelectedIndex - 1;
            if(index < 0)
            {
                index = data.Count - 1;
            }
            SelectedIndex = index;
        }
    }
}
