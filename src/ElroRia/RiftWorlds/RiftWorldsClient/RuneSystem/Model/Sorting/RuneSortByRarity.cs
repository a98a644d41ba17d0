using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting
{
    /// <summary>
    /// Orders runes by rarity, the number of their secondary effects.
    /// </summary>
    public class RuneSortByRarity : IComparer<RuneVO>
    {
        public int Compare(RuneVO x, RuneVO y)
        {
            return x.SecondaryEffects.Count.CompareTo(y.SecondaryEffects.Count);
        }
    }
}
