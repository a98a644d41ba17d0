using System;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs
{
    /// <summary>
    /// One way to earn an event's points: its condition, the string id of its description and the
    /// points it gives (the server adds them).
    /// </summary>
    [Serializable]
    public class EventConditionVO
    {
        public EventConditionTypes Condition;
        public string Description;
        public int Points;

        /// <summary>
        /// The points, as the rules show them beside the description.
        /// </summary>
        public string AdditionalDescription
        {
            get { return global::Core.Localization.Localize.Text("pointevent_points", Points); }
        }
    }
}
