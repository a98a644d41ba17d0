// Stand-in for the game server: one of a player's heroes as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// A hero: its id, the hero configuration it is of, level, XP within the level, stars and the
    /// favourite mark.
    /// </summary>
    public class HeroRecord
    {
        public long Id { get; set; }

        public int ConfigId { get; set; }

        public int Level { get; set; }

        public int Xp { get; set; }

        public int StarValue { get; set; }

        public bool Favorite { get; set; }
    }
}
