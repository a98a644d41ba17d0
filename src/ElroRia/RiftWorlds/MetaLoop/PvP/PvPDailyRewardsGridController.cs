/*
 * Scroll grid with tooltips bound to daily PvP reward entities; it adds no behaviour of its own.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Entities;


namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPDailyRewardsGridController : ScrollGridControllerWithTooltips<PvPDailyRewardEntity>
    {
    }
}
