/*
 * Compares runes by Type in ascending order with CompareTo. Runes of the same Type compare as
 * equal and keep no guaranteed order.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting
{
    /// <summary>
    /// Orders runes by shape.
    /// </summary>
    public class RuneSortByShape : IComparer<RuneVO>
    {
        public int Compare(RuneVO x, RuneVO y)
        {
            return x.Type.CompareTo(y.Type);
        }
    }
}
