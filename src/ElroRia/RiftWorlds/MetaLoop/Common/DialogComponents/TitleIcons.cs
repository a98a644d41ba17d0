/*
 * Gives each title icon a fixed number; None is 0, so an unassigned value means no icon.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    public enum TitleIcons
    {
        None = 0,
        Hero = 1,
        Quest = 2,
        Map = 3,
        Shop = 4,
        Gacha = 5,
        PvPLeaderboards = 6,
        RewardInbox = 7,
        PointEvents = 8
    }
}
