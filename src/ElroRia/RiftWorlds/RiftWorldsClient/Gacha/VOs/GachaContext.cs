using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs
{
    /// <summary>
    /// Opens the gacha with a ticket configuration selected; -1 selects the first ticket.
    /// </summary>
    public class GachaContext : TransitionContext
    {
        public GachaContext(int selectedGachaTicket)
        {
            SelectedGachaTicket = selectedGachaTicket;
        }

        public int SelectedGachaTicket { get; private set; }
    }
}
