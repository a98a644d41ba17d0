/*
 * Tutorial condition that is met while the current dialog carries a transition context of type
 * TContext, as returned by GetContext. It holds no state and is evaluated again on every poll.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions
{
    public class DialogContextCondition<TContext> : BaseTutorialCondition where TContext : TransitionContext
    {
        public DialogContextCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            BaseDialog curentDialog = UIManager.Instance.CurrentDialog;
            if (curentDialog == null)
            {
                return false;
            }

            // A null result from GetContext counts as unmet.
            return curentDialog.GetContext<TContext>() != null;
        }
    }
}
