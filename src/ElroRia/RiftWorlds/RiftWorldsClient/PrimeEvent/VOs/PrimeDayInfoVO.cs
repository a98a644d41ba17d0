namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs
{
    /// <summary>
    /// The running Prime Day offer as the server sends it: its configuration, when it ends (Unix seconds),
    /// the hard currency bought during it and the rewards received.
    /// </summary>
    public class PrimeDayInfoVO
    {
        public int ConfigId;
        public long EndTime;
        public int BoughtHardCurrency;
        public int ReceivedCount;
    }
}
