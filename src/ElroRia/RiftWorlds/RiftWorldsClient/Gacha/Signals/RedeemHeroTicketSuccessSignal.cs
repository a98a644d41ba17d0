using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Signals
{
    /// <summary>
    /// Raised when the server has summoned a hero with a ticket, with the new hero.
    /// </summary>
    public class RedeemHeroTicketSuccessSignal : Signal<HeroVO>
    {
    }
}
