/*
 * Met once the Time.deltaTime added on each IsConditionFulfilled call reaches delay; Reset starts
 * the count again from zero.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class DelayedTutorialCondition : BaseTutorialCondition
    {
        private float delay;
        private float time;

        public DelayedTutorialCondition(float delay)
        {
            this.delay = delay;
            time = 0f;
        }

        public override bool IsConditionFulfilled()
        {
            // Time builds up only on frames where the condition is polled. For example, with a
            // delay of 0.1 at about 0.016 seconds per frame, the condition is met on the seventh
            // poll (0.112).
            time += Time.deltaTime;
            return time >= delay;
        }

        public override void Reset()
        {
            base.Reset();
            time = 0f;
        }
    }
}
