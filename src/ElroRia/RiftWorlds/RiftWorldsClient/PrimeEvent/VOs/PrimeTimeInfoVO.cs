namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs
{
    /// <summary>
    /// The running Prime Time offer as the server sends it: when it ends (Unix seconds) and the bonus in
    /// percent it gives on purchases, and whether its popup has been shown.
    /// </summary>
    public class PrimeTimeInfoVO
    {
        public long EndTime;
        public int Bonus;
        public bool PopupDisplayed;
    }
}
