namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs
{
    /// <summary>
    /// One of the player's heroes as the server keeps it: its id, the hero configuration it is of,
    /// level, XP, stars and the favourite mark.
    /// </summary>
    public class HeroVO
    {
        public long Id;
        public int ConfigId;
        public int Level;
        public int Xp;
        public int StarValue;
        public bool Favorite;
    }
}
