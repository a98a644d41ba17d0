/*
 * Waits for a dialog of exactly type TBaseDialog, then for the DelayedTutorialCondition delay to
 * pass; the delay defaults to 0.1 seconds.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.WM;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class DelayedDialogCondition<TBaseDialog> : DelayedTutorialCondition where TBaseDialog : BaseDialog
    {
        public DelayedDialogCondition(float delay = 0.1f) : base(delay)
        {
        }

        public override bool IsConditionFulfilled()
        {
            BaseDialog currentDialog = UIManager.Instance.CurrentDialog;
            if (currentDialog == null)
            {
                return false;
            }

            // The base timer advances only on polls where this dialog is current, and only Reset
            // clears it, not the dialog closing.
            if (currentDialog.GetType() == typeof(TBaseDialog))
            {
                return base.IsConditionFulfilled();
            }

            return false;
        }
    }
}
