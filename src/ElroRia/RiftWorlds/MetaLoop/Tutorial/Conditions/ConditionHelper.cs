using System.Collections.Generic;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public static class ConditionHelper
    {
        /// <summary>
        /// True when every condition is fulfilled, so also for an empty list. Stops at the first
        /// condition that is not.
        /// </summary>
        public static bool AllConditionsMet(List<BaseTutorialCondition> conditions)
        {
            for (int i = 0; i < conditions.Count; i++)
            {
                if (!conditions[i].IsConditionFulfilled())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
