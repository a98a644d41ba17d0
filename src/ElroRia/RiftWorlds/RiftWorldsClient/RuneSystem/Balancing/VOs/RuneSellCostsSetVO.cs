using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// The soft currency a rune of a set sells for, before the factors.
    /// </summary>
    [Serializable]
    public class RuneSellCostsSetVO
    {
        public int SetId;
        public int BaseValue;
    }
}
