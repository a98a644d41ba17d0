/*
 * Tooltip-enabled scroll list for TicketVO items; all behavior is inherited.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Gacha
{
	public class GachaItemListController : ScrollListControllerWithTooltips<TicketVO>
	{
	}
}
