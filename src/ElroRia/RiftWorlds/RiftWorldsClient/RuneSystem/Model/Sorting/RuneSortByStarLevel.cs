/*
 * Compares runes by Stars in ascending order with CompareTo. For example, a 3-star rune sorts
 * before a 5-star one, and equal stars give 0.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting
{
    /// <summary>
    /// Orders runes by stars.
    /// </summary>
    public class RuneSortByStarLevel : IComparer<RuneVO>
    {
        public int Compare(RuneVO x, RuneVO y)
        {
            return x.Stars.CompareTo(y.Stars);
        }
    }
}
