using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers
{
    /// <summary>
    /// A timed action that runs first after its delay and then again every interval, until it is
    /// removed from TimedActionService. It runs at most once a frame.
    /// </summary>
    public class RecurrentGameTimedAction : GameTimedAction
    {
        public RecurrentGameTimedAction(Action action, float delay, float interval, bool scaled = true)
            : base(action, delay, scaled)
        {
            Interval = interval;
        }

        internal float Interval { get; private set; }
    }
}
