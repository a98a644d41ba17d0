using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers
{
    /// <summary>
    /// Schedules actions on TimedActionService.
    /// </summary>
    public static class TimedActionHelper
    {
        /// <summary>
        /// Runs an action once after a delay in game time.
        /// </summary>
        public static GameTimedAction GameActionIn(Action action, float delay)
        {
            return Add(new GameTimedAction(action, delay));
        }

        /// <summary>
        /// Runs an action once after a delay in unscaled time, also while the game is paused.
        /// </summary>
        public static GameTimedAction GameActionInUnscaled(Action action, float delay)
        {
            return Add(new GameTimedAction(action, delay, false));
        }

        /// <summary>
        /// Runs an action after a delay in game time and then every interval, until the returned
        /// action is removed from TimedActionService.
        /// </summary>
        public static RecurrentGameTimedAction RecurrentGameAction(Action action, float delay, float interval)
        {
            RecurrentGameTimedAction timedAction = new RecurrentGameTimedAction(action, delay, interval);
            ServiceRegistry.Get<TimedActionService>().Add(timedAction);
            return timedAction;
        }

        private static GameTimedAction Add(GameTimedAction timedAction)
        {
            ServiceRegistry.Get<TimedActionService>().Add(timedAction);
            return timedAction;
        }
    }
}
