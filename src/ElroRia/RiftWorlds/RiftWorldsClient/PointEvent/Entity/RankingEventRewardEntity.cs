namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity
{
    /// <summary>
    /// A reward tier for the ranks from MinRank down to the next tier's, given when the event ends.
    /// </summary>
    public class RankingEventRewardEntity : EventRewardEntity
    {
        public int MinRank;
    }
}
