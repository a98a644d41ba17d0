using System;
using System.Collections.Generic;
using Core.Localization;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Services
{
    /// <summary>
    /// Formats durations for labels, in the two largest units from days down to seconds: "2d 5h",
    /// "3h 20m", "45s" (the unit texts are the strings time_days, time_hours, time_minutes and
    /// time_seconds). Partial seconds count as a whole one, so a countdown shows "1s" until it ends.
    /// </summary>
    public class TimeService
    {
        public string FormatDuration(float seconds)
        {
            long total = seconds > 0f ? (long)Math.Ceiling(seconds) : 0L;
            long[] amounts = { total / 86400, total / 3600 % 24, total / 60 % 60, total % 60 };
            string[] unitIds = { "time_days", "time_hours", "time_minutes", "time_seconds" };

            int first = 0;
            while (first < amounts.Length - 1 && amounts[first] == 0)
            {
                first++;
            }

            List<string> parts = new List<string> { Localize.Text(unitIds[first], amounts[first]) };
            if (first + 1 < amounts.Length && amounts[first + 1] > 0)
            {
                parts.Add(Localize.Text(unitIds[first + 1], amounts[first + 1]));
            }
            return string.Join(" ", parts.ToArray());
        }

        /// <summary>
        /// The time left until a moment given in Unix seconds (UTC); none once it has passed.
        /// </summary>
        public string FormatDurationFromTimeStamp(long timestamp)
        {
            return FormatDuration(timestamp - DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }
    }
}
