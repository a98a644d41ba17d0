namespace ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs
{
    /// <summary>
    /// The player's profile as the server sends it.
    /// </summary>
    public class PlayerVO
    {
        public long Id;
        public string Name;
        public int Level;
        public long Xp;
        public bool TutorialFinished;
    }
}
