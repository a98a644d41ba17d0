/*
 * Tutorial action that hands the tutorial's own behaviour to buttons in the current dialog. Every
 * button whose object name matches has the wrapped action installed as its override.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Has the current dialog's button of that name perform the action instead of its own.
    /// </summary>
    public class OverrideButtonListenerAction : BaseTutorialAction
    {
        /// <summary>
        /// The name is matched exactly and case-sensitively against button object names.
        /// </summary>
        private readonly string buttonName;
        private readonly BaseTutorialAction action;

        public OverrideButtonListenerAction(string buttonName, BaseTutorialAction action)
        {
            this.buttonName = buttonName;
            this.action = action;
        }

        public override void PerformAction()
        {
            // Inactive buttons are searched too, so a button shown later is already overridden.
            foreach (AbstractButton button in UIManager.Instance.CurrentDialog.GetComponentsInChildren<AbstractButton>(true))
            {
                // Every button with the name is overridden, not only the first.
                if (button.name == buttonName)
                {
                    // The method group is passed, so the wrapped action runs when the button is
                    // pressed, not now.
                    button.SetOverrideAction(action.PerformAction);
                }
            }
        }
    }
}
