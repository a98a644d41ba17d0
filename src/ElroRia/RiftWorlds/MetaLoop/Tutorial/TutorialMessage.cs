/*
 * Holds the data for one tutorial speech message. The parameterless constructor sets the defaults:
 * a blocking message on the left side with empty text and no delay. The other constructors chain
 * to it before overwriting the text, character and side.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialMessage
    {
        public TutorialMessageTypes Type;
        public string Text;
        public float Delay;
        public Characters Character;
        public bool LeftSide;
        public bool PreventHiding;

        public TutorialMessage()
        {
            Type = TutorialMessageTypes.Blocking;
            Text = string.Empty;
            Delay = 0f;
            PreventHiding = false;
            LeftSide = true;
            Character = default(Characters);
        }

        public TutorialMessage(string text) : this()
        {
            Text = text;
        }

        public TutorialMessage(string text, Characters character, bool leftSide) : this(text)
        {
            Character = character;
            LeftSide = leftSide;
        }
    }
}
