using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Signals
{
    /// <summary>
    /// Asks the server to summon a hero with one of the player's tickets.
    /// </summary>
    public class RedeemHeroTicketSignal : Signal<TicketVO>
    {
    }
}
