/*
 * Implements IFilter over RuneVO. A rune matches only when its SetId equals the set id fixed at
 * construction, so an id that no rune carries matches nothing.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Filtering
{
    /// <summary>
    /// Lets through the runes of one set.
    /// </summary>
    public class RuneSetFilter : IFilter<RuneVO>
    {
        private readonly int setId;

        public RuneSetFilter(int setId)
        {
            this.setId = setId;
        }

        public bool Matches(RuneVO rune)
        {
            return rune.SetId == setId;
        }
    }
}
