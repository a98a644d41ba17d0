using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    /// <summary>
    /// Fulfilled once the animation of the object at the path has played to its end; an object without an
    /// animator has none to wait for.
    /// </summary>
    public class AnimationCompleteCondition : BaseTutorialCondition
    {
        private readonly string path;

        public AnimationCompleteCondition(string path)
        {
            this.path = path;
        }

        public override bool IsConditionFulfilled()
        {
            GameObject target = GameObject.Find(path);
            if (target == null)
            {
                return false;
            }
            Animator animator = target.GetComponent<Animator>();
            return animator == null || animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f;
        }
    }
}
