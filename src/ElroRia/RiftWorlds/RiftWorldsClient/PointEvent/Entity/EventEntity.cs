namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity
{
    /// <summary>
    /// A running event as the server sends it: its id, title and when it ends (Unix seconds).
    /// </summary>
    public class EventEntity
    {
        public int Id;
        public string TitleLocaKey;
        public long EndTime;
    }
}
