/*
 * Looks up the highlightable rune slot for a given RuneTypes shape.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.MetaLoop.Common.api;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IRuneSlotProvider
    {
        IHighlightable GetSlot(RuneTypes runeShapeType);
    }
}
