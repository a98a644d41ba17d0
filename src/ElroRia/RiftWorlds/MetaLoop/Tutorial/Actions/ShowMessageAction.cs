/*
 * Tutorial action that resolves the message's Text as a localization key at the moment it runs.
 * The configured message keeps its key, and a new TutorialMessage with the same character, side,
 * type, delay and hiding rule goes to the tutorial view.
 */
using Core.Localization;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Shows a tutorial message, its text localized from its key.
    /// </summary>
    public class ShowMessageAction : BaseTutorialAction
    {
        private readonly TutorialMessage message;

        public ShowMessageAction(TutorialMessage message)
        {
            this.message = message;
        }

        public override void PerformAction()
        {
            TutorialMessage localized = new TutorialMessage(Localize.Text(message.Text), message.Character, message.LeftSide)
            {
                Type = message.Type,
                Delay = message.Delay,
                PreventHiding = message.PreventHiding
            };
            TutorialManager.View.ShowMessage(localized);
        }
    }
}
