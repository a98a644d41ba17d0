namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs
{
    /// <summary>
    /// The running Prime Time offer as the server sends it: when it ends (Unix seconds) and the bonus in
    /// percent it gives on purchases.
    /// </summary>
    public class PrimeTimeInfoVO
    {
        public long EndTime;
        public int Bonus;
    }
}
