/*
 * Byte-backed states of the game rating flow, each with a fixed numeric value.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public enum RatingState : byte
    {
        EnjoyingTheGame = 0,
        RateTheGame = 1,
        GiveFeedback = 2
    }
}
