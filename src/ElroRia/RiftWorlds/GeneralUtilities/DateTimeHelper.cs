using System;

namespace ElroRia.RiftWorlds.GeneralUtilities
{
    public static class DateTimeHelper
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC; a local time is converted to UTC first.
        /// </summary>
        public static long ToUnixTime(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }
    }
}
