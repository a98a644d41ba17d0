/*
 * Runs a list of tutorial actions one after another.
 */
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    public static class ActionHelper
    {
        /// <summary>
        /// Performs the actions in their order.
        /// </summary>
        public static void PerformAllActions(List<BaseTutorialAction> actions)
        {
            // Count is read on each pass, so an action added during the loop also runs. An action
            // that throws stops the rest.
            for (int i = 0; i < actions.Count; i++)
            {
                actions[i].PerformAction();
            }
        }
    }
}
