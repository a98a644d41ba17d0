/*
 * Tells the rune dialog showing the inventory apart from the one showing equipped runes.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    public enum RuneDialogType
    {
        Inventory = 0,
        Equipped = 1
    }
}
