namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity
{
    /// <summary>
    /// A reward tier the player reaches with RequiredProgress points.
    /// </summary>
    public class ProgressEventRewardEntity : EventRewardEntity
    {
        public int RequiredProgress;
    }
}
