using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// The in-game store's configuration: what refreshing it early costs in hard currency, and how
    /// long its items stay before the server rolls new ones.
    /// </summary>
    [Serializable]
    public class InGameStoreConfigurationVO
    {
        public int RefreshHcCost;
        public int RefreshSeconds;
    }
}
