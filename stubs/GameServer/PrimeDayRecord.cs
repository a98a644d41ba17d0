// Stand-in for the game server: a player's Prime Day offer as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// A Prime Day offer: its configuration (the game's PrimeDayConfiguration), when it ends (Unix
    /// seconds), the hard currency bought and the rewards received during it, and whether its popup
    /// has been shown.
    /// </summary>
    public class PrimeDayRecord
    {
        public int ConfigId { get; set; }

        public long EndTime { get; set; }

        public int BoughtHardCurrency { get; set; }

        public int ReceivedCount { get; set; }

        public bool PopupDisplayed { get; set; }
    }
}
