// Stand-in for the game server: a player's profile as the server keeps it.
namespace RiftWorldsServer
{
    public class PlayerProfile
    {
        public string Name { get; set; }

        public int Level { get; set; }

        public long Xp { get; set; }

        public bool TutorialFinished { get; set; }
    }
}
