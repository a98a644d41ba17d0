using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// What evolving a hero to a star value costs in soft currency.
    /// </summary>
    [Serializable]
    public class EvolutionCostsVO
    {
        public int NewHeroStars;
        public int SCCost;
    }
}
