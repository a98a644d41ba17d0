namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums
{
    /// <summary>
    /// Whether an event still runs. The files spell the finished state two ways; both share its value.
    /// </summary>
    public enum EventStatuses
    {
        EVENT_STATUS_RUNNING,
        EVENT_STATUS_FINISHED,
        FINISHED = EVENT_STATUS_FINISHED
    }
}
