/*
 * Met whenever the tutorial view reports that no message box is open.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class MessageBoxClosedCondition : BaseTutorialCondition
    {
        public MessageBoxClosedCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            return !TutorialManager.View.IsMessageBoxOpen();
        }
    }
}
