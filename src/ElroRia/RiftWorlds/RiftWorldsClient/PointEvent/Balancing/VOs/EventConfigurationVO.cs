using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs
{
    /// <summary>
    /// The string ids of an event's title, description and rules, one rule a line.
    /// </summary>
    [Serializable]
    public class EventConfigurationVO
    {
        public string EventTitle;
        public string EventDescription;
        public List<string> Rules = new List<string>();
    }
}
