using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers
{
    /// <summary>
    /// An action that TimedActionService runs once, a delay after it was added: a delay in game time
    /// (slowed and paused by the time scale) when scaled, else in unscaled time.
    /// </summary>
    public class GameTimedAction
    {
        public GameTimedAction(Action action, float delay, bool scaled = true)
        {
            Action = action;
            Delay = delay;
            Scaled = scaled;
        }

        internal Action Action { get; private set; }

        internal float Delay { get; private set; }

        internal bool Scaled { get; private set; }

        /// <summary>
        /// When the action runs next, on its clock; set by TimedActionService.
        /// </summary>
        internal float DueTime { get; set; }
    }
}
