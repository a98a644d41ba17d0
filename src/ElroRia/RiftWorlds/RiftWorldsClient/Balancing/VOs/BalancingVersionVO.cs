using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// The version of the balancing data, held by BalancingConfigurationSO. No code reads a field of
    /// it yet.
    /// </summary>
    [Serializable]
    public class BalancingVersionVO
    {
    }
}
