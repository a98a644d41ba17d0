/*
 * Balancing provider that loads a GachaConfigurationSO through BaseBalancingProvider's GetData. It
 * returns the gacha ticket configurations from that asset.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// Serves the gacha tickets of the GachaConfiguration asset.
    /// </summary>
    public class UnityGachaConfigurationProvider : BaseBalancingProvider<GachaConfigurationSO>, IGachaConfigurationProvider
    {
        public override string DataObjectPath
        {
            get { return "Configuration/GachaConfiguration"; }
        }

        public GachaTicketConfigurationVO[] LoadGachaTickets()
        {
            // The GachaTickets array is returned directly, with no read-only wrapper.
            return GetData().GachaTickets;
        }
    }
}
