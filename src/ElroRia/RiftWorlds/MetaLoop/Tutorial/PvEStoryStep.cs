/*
 * Holds the data for one story message in a PvE battle: whether it appears at battle start, which
 * character speaks, a LeftSide flag and the message text. All fields are public and set once by
 * the constructor.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class PvEStoryStep
    {
        public bool AtBattleStart;
        public Characters Character;
        public bool LeftSide;
        public string Message;

        public PvEStoryStep(bool atBattleStart, Characters character, bool leftSide, string message)
        {
            AtBattleStart = atBattleStart;
            Character = character;
            LeftSide = leftSide;
            Message = message;
        }
    }
}
