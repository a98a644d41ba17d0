using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services
{
    /// <summary>
    /// The player's gacha tickets as the server last sent them. From its creation on it sends the
    /// summonings RedeemHeroTicketSignal asks for; the server takes the ticket and its soft currency
    /// price and rolls the hero, which HeroService then holds, and RedeemHeroTicketSuccessSignal is
    /// raised with it. A summoning the player can't pay raises ShowNotEnoughCurrencySignal instead.
    /// </summary>
    public class GachaService
    {
        private readonly List<TicketVO> tickets = new List<TicketVO>();

        public GachaService()
        {
            SignalRegistry<TicketVO>.Get<RedeemHeroTicketSignal>().AddListener(RedeemHeroTicket);
        }

        public void SetTickets(IList<TicketVO> newTickets)
        {
            tickets.Clear();
            tickets.AddRange(newTickets);
        }

        /// <summary>
        /// The tickets the player has at least one of, by ticket configuration id.
        /// </summary>
        public List<TicketVO> GetSortedListOfAvailablePlayerTickets()
        {
            List<TicketVO> available = tickets.FindAll(ticket => ticket.Amount > 0);
            available.Sort((a, b) => a.ConfigId.CompareTo(b.ConfigId));
            return available;
        }

        private void RedeemHeroTicket(TicketVO ticket)
        {
            if (!ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(ServiceRegistry.Get<GachaConfigurationService>().GetSummoningPrice(ticket.ConfigId)))
            {
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().Dispatch(ResourceTypes.SoftCurrency, ShopSources.Gacha);
                return;
            }

            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            Dictionary<string, object> request = new Dictionary<string, object> { { "ticketConfigId", ticket.ConfigId } };
            client.Request("redeemHeroTicket", request, answer =>
            {
                HeroVO hero = RiftWorldsClientService.Read<HeroVO>(answer.GetProperty("hero"));
                ServiceRegistry.Get<HeroService>().UpdateHero(hero);
                SetTickets(RiftWorldsClientService.Read<List<TicketVO>>(answer.GetProperty("tickets")));
                client.ReadCurrencies(answer.GetProperty("currencies"));
                SignalRegistry<HeroVO>.Get<RedeemHeroTicketSuccessSignal>().Dispatch(hero);
            });
        }
    }
}
