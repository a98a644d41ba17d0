/*
 * Base for polled tutorial conditions; Reset is an empty hook for subclasses that keep state.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public abstract class BaseTutorialCondition
    {
        public abstract bool IsConditionFulfilled();

        public virtual void Reset()
        {
        }
    }
}
