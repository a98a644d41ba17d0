/*
 * Scroll grid with tooltips bound to PvP league entities; it adds no behaviour of its own.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;


namespace ElroRia.RiftWorlds.MetaLoop.PvP
{
    public class PvPWeeklyRewardsGridController : ScrollGridControllerWithTooltips<PvPLeagueEntity>
    {
    }
}
