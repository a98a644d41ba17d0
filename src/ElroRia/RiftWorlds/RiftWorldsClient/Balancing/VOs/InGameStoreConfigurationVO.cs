using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// The in-game store's configuration: what refreshing it early costs in hard currency.
    /// </summary>
    [Serializable]
    public class InGameStoreConfigurationVO
    {
        public int RefreshHcCost;
    }
}
