using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing.External.api
{
    /// <summary>
    /// Gives the worlds of the PvE adventure, in the order the player reaches them.
    /// </summary>
    public interface IPvEWorldConfigurationProvider
    {
        IReadyOnlyList<PvEWorldConfigurationVO> GetPvEWorlds();
    }
}
