using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A slot of the in-game store.
    /// </summary>
    [Serializable]
    public class InGameStoreSlotConfigurationVO
    {
        public int Slot;
    }
}
