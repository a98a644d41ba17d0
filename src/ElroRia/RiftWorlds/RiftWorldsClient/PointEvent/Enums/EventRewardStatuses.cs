namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums
{
    /// <summary>
    /// A reward tier of an event: not reached (spelled two ways, one value) or reached and given to the
    /// player.
    /// </summary>
    public enum EventRewardStatuses
    {
        EVENT_REWARD_STATUS_NOT_UNLOCKED,
        LOCKED = EVENT_REWARD_STATUS_NOT_UNLOCKED,
        EVENT_REWARD_STATUS_COLLECTED
    }
}
