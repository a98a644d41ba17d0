namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs
{
    /// <summary>
    /// Gacha tickets of one kind the player holds: the ticket configuration and how many.
    /// </summary>
    public class TicketVO
    {
        public int ConfigId;
        public int Amount;
    }
}
