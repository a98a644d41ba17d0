// Stand-in for the game server: a timed event as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// An event of a kind (the client's GameEventTypes name), its title's string id, its point event
    /// configuration (the game's PointEventConfigurations), and when it starts and ends (Unix seconds).
    /// </summary>
    public class EventRecord
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public string TitleLocaKey { get; set; }

        public int ConfigId { get; set; }

        public long StartTime { get; set; }

        public long EndTime { get; set; }
    }
}
