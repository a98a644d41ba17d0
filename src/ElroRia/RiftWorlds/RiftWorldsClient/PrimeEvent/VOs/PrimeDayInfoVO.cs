namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs
{
    /// <summary>
    /// The running Prime Day offer as the server sends it: its configuration, when it ends (Unix seconds),
    /// the hard currency bought during it, the rewards received and whether its popup has been shown.
    /// </summary>
    public class PrimeDayInfoVO
    {
        public int ConfigId;
        public long EndTime;
        public int BoughtHardCurrency;
        public int ReceivedCount;
        public bool PopupDisplayed;
    }
}
