using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// One energy configuration of EnergyConfigurationsSO. No code reads a field of it yet.
    /// </summary>
    [Serializable]
    public class EnergyConfigurationVO
    {
    }
}
