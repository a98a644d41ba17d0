/*
 * Collects per-event counts and total JSON length for one tracker and formats them as a
 * tab-separated report. TrackingStats.Add reads each event's id by reflection, then creates or
 * updates the EventStat for that id and raises the overall totals. ToString lists the entries
 * sorted by JSON volume.
 */
using System;
using System.Collections.Generic;
using Core.Logging;
using Thrift.Protocol;
using System.Text;
using System.Reflection;
using System.Linq;

namespace Core.Tracking
{
	public class EventStat
	{
		private static ICoreLogger _logger = CoreLoggerFactory.GetLogger<EventStat>();

		public EventStat(int eventId, string eventName)
		{
			EventId = eventId;
			EventName = eventName;
		}

		public int EventId { get; private set; }
		public string EventName { get; private set; }
		public int TotalCount { get; private set; }
		public long TotalJsonLengthCount { get; private set; }

		/// <summary>
		/// Logs the whole JSON at info level on every call before adding to the count and length.
		/// </summary>
		public void Add(string json)
		{
			_logger.Info(json);
			TotalCount++;
			TotalJsonLengthCount += json.Length;
		}

		public override string ToString()
		{
			return EventId + "\t" + EventName + "\t" + TotalCount + "\t" + TotalJsonLengthCount;
		}
	}

	public class TrackingStats
	{
		/// <summary>
		/// Returns a live view of the dictionary values in no particular order; ToString sorts a
		/// copy.
		/// </summary>
		public IEnumerable<EventStat> StatMap { get { return trackingStats.Values; } }
		public int TotalEventCount { get; private set; }
		public long TotalJsonLength { get; private set; }
		public DateTime StartTime { get; private set; }
		private String trackerName;

		public TrackingStats(String trackerName)
		{
			this.trackerName = trackerName;
			this.StartTime = DateTime.Now;
		}

		private Dictionary<int, EventStat> trackingStats = new Dictionary<int, EventStat>();

		public void Add(TBase trackingEvent, string json)
		{
			var eventId = GetEventId(trackingEvent);
			var eventName = trackingEvent.GetType().Name;

			EventStat eventStat;
			if (trackingStats.TryGetValue(eventId, out eventStat))
			{
				eventStat.Add(json);
			}
			else
			{
				// The name comes from the first event seen with this id and never changes after
				// that.
				eventStat = new EventStat(eventId, eventName);
                eventStat.Add(json);
				trackingStats.Add(eventId, eventStat);
			}

			TotalEventCount++;
			TotalJsonLength += json.Length;
		}

		private int GetEventId(TBase trackingEvent)
		{
			// Looks for a public instance property named EventId. Types without it return -1 and
			// share one entry named after whichever type arrived first.
			var prop = trackingEvent.GetType().GetProperty("EventId");
			if (prop != null)
			{
				// Unboxing with (int) requires the property to hold an int; any other type throws.
				return (int) prop.GetValue(trackingEvent, null);
			}
			return -1;
		}

		public override string ToString()
		{
			// Uses local wall-clock time, so a clock change alters the reported run time.
			var runTime = DateTime.Now - StartTime;
			var statsList = trackingStats.Values.ToArray();
			System.Array.Sort(statsList, SortStats);

			var stats = new StringBuilder("Stats for " + trackerName + " (running for " + runTime + ")\n");
			stats.AppendLine("\tTOTAL\t" + TotalEventCount + "\t" + TotalJsonLength);
			foreach (var eventStat in statsList)
			{
				stats.AppendLine(eventStat.ToString());
			}
			return stats.ToString();
		}

		/// <summary>
		/// Sorts by total JSON length descending, then count descending, then id ascending. For
		/// example, length 500 with count 2 comes before length 300 with count 9.
		/// </summary>
		private int SortStats(EventStat e1, EventStat e2)
		{
			if (e1.TotalJsonLengthCount != e2.TotalJsonLengthCount)
			{
				return (-1) * e1.TotalJsonLengthCount.CompareTo(e2.TotalJsonLengthCount);
			}
			if (e1.TotalCount != e2.TotalCount)
			{
				return (-1) * e1.TotalCount.CompareTo(e2.TotalCount);
			}
			return e1.EventId.CompareTo(e2.EventId);
		}
	}
}
