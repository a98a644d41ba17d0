namespace ElroRia.RiftWorlds.Helpers
{
    /// <summary>
    /// Decides which download progress reports are worth showing: a change at most every
    /// UpdateInterval seconds from the start of the tracking, and the end of the download always.
    /// </summary>
    public class LoadingProgressHelper
    {
        private const float UpdateInterval = 0.1f;

        private float lastUpdateTime;
        private int lastIndex = -1;
        private int lastTotalCount = -1;
        private long lastBytesDownloaded = -1;
        private long lastBytesTotal = -1;

        public LoadingProgressHelper(float startTime)
        {
            lastUpdateTime = startTime;
        }

        /// <summary>
        /// True when the progress differs from the last one shown and is due to be shown.
        /// </summary>
        public bool TrackProgressChanges(float currentTime, int currentIndex, int totalCount, long bytesDownloaded, long bytesTotal)
        {
            bool changed = currentIndex != lastIndex || totalCount != lastTotalCount
                || bytesDownloaded != lastBytesDownloaded || bytesTotal != lastBytesTotal;
            if (!changed)
            {
                return false;
            }

            bool finished = currentIndex >= totalCount && bytesDownloaded >= bytesTotal;
            if (!finished && currentTime - lastUpdateTime < UpdateInterval)
            {
                return false;
            }

            lastUpdateTime = currentTime;
            lastIndex = currentIndex;
            lastTotalCount = totalCount;
            lastBytesDownloaded = bytesDownloaded;
            lastBytesTotal = bytesTotal;
            return true;
        }
    }
}
