using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the gacha's ticket configurations.
    /// </summary>
    public interface IGachaConfigurationProvider
    {
        GachaTicketConfigurationVO[] LoadGachaTickets();
    }
}
