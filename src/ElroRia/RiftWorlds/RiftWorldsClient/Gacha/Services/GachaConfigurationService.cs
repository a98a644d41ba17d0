using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services
{
    /// <summary>
    /// The gacha's ticket configurations, from the bound IGachaConfigurationProvider.
    /// </summary>
    public class GachaConfigurationService
    {
        /// <summary>
        /// The configuration of a ticket configuration id; null for an id the configuration lacks.
        /// </summary>
        public GachaTicketConfigurationVO GetGachaTicketConfiguration(int configId)
        {
            foreach (GachaTicketConfigurationVO ticket in ExternalDependenciesRegistry.Get<IGachaConfigurationProvider>().LoadGachaTickets())
            {
                if (ticket.Id == configId)
                {
                    return ticket;
                }
            }
            return null;
        }

        public Rarities GetTicketRarity(int configId)
        {
            return GetGachaTicketConfiguration(configId).Rarity;
        }

        /// <summary>
        /// What a summoning with a ticket of this configuration costs besides the ticket.
        /// </summary>
        public CostVO GetSummoningPrice(int configId)
        {
            return new CostVO { Currency = new CurrencyVO(0, GetGachaTicketConfiguration(configId).SoftCurrencyCost) };
        }
    }
}
