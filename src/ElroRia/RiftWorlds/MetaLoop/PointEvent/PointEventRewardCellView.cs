/*
 * Point-event reward cell that adds nothing to the shared reward cell view.
 */
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRewardCellView : ScrollListRewardCellView
    {

    }
}
