/*
 * Gives each reward inbox tab a fixed number, one per kind of reward from chests to heroes.
 */
namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public enum RewardInboxTabs
    {
        Chest = 0,
        Ticket= 1,
        HardCurrency = 2,
        SoftCurrency = 3,
        PvEEnergy = 4,
        Rune = 5,
        Hero = 6
    }
}
