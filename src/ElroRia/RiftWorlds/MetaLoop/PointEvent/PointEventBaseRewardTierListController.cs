/*
 * Scroll list of integer reward tiers; all its behaviour comes from the generic base.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{

	public class PointEventBaseRewardTierListController : ScrollListController<int>
	{
	}
}
