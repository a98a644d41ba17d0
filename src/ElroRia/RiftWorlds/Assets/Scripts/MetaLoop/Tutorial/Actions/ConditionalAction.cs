/*
 * Tutorial action that picks between two other actions. The condition is evaluated each time
 * PerformAction runs, not when the action is built, so the same instance can take different
 * branches on different runs.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Performs one action while a condition holds and the other while it does not.
    /// </summary>
    public class ConditionalAction : BaseTutorialAction
    {
        /// <summary>
        /// The condition and both actions are fixed at construction.
        /// </summary>
        private readonly BaseTutorialCondition condition;
        private readonly BaseTutorialAction actionIfFulfilled;
        private readonly BaseTutorialAction actionOtherwise;

        public ConditionalAction(BaseTutorialCondition condition, BaseTutorialAction actionIfFulfilled, BaseTutorialAction actionOtherwise)
        {
            // No null check is made; both actions must be non-null because either branch may run.
            this.condition = condition;
            this.actionIfFulfilled = actionIfFulfilled;
            this.actionOtherwise = actionOtherwise;
        }

        public override void PerformAction()
        {
            // Exactly one of the two actions runs on each call.
            if (condition.IsConditionFulfilled())
            {
                actionIfFulfilled.PerformAction();
            }
            else
            {
                actionOtherwise.PerformAction();
            }
        }
    }
}
