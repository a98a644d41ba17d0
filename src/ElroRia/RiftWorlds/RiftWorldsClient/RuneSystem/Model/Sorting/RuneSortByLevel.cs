/*
 * Compares runes by Level in ascending order with CompareTo. Equal levels give 0, so an unstable
 * sort may reorder those runes.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting
{
    /// <summary>
    /// Orders runes by level.
    /// </summary>
    public class RuneSortByLevel : IComparer<RuneVO>
    {
        public int Compare(RuneVO x, RuneVO y)
        {
            return x.Level.CompareTo(y.Level);
        }
    }
}
