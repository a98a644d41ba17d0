/*
 * Gives each currency bar layout a fixed number, including long and short variants.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    public enum CurrencyBars
    {
        PvELong = 0,
        PvEShort = 1,
        SCShort = 2,
        Shop = 3,
        PvPLong = 4
    }
}
