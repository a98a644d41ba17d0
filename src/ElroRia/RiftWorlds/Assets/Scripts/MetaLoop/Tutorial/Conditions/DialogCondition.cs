/*
 * Tutorial condition that is met only while the UI manager's current dialog is exactly of type
 * TBaseDialog. It keeps no state and reads the dialog again on every poll.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.WM;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions
{
    public class DialogCondition<TBaseDialog> : BaseTutorialCondition where TBaseDialog : BaseDialog
    {
        public DialogCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            BaseDialog curentDialog = UIManager.Instance.CurrentDialog;
            if (curentDialog == null)
            {
                return false;
            }

            // This is an exact type comparison, so a dialog whose class derives from TBaseDialog
            // does not match.
            if (curentDialog.GetType() == typeof(TBaseDialog))
            {
                return true;
            }

            else
            {
                return false;
            }
        }
    }
}
