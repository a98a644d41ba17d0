/*
 * Gives each action on a rune a fixed number: equip, unequip, sell and power up.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    public enum RuneOperationType
    {
        Equip = 0,
        Unequip = 1,
        Sell = 2,
        Powerup = 3
    }
}
