using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// What taking a rune of some stars off a hero costs in hard currency.
    /// </summary>
    [Serializable]
    public class RuneUnequipCostVO
    {
        public int Stars;
        public int HardCurrencyCost;
    }
}
