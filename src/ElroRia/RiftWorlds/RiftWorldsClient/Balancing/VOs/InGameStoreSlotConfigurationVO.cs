using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A slot of the in-game store: what unlocking it costs in hard currency (nothing for a slot open
    /// from the start) and the items the server rolls it from.
    /// </summary>
    [Serializable]
    public class InGameStoreSlotConfigurationVO
    {
        public int Slot;
        public int UnlockHardCurrencyCost;
        public InGameStoreItemConfigurationVO[] Items;
    }
}
