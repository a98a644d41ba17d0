/*
 * Carries the event id into the rules popup, which reads it through GetContext.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRulesContext : TransitionContext
    {
        public PointEventRulesContext(int eventId)
        {
            EventId = eventId;
        }
    
        /// <summary>
        /// The setter is private, so the id is fixed at construction.
        /// </summary>
        public int EventId
        {
            get;
            private set;
        }
    }
}
