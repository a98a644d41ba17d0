/*
 * Met when the rune service yields at least the required number of runes from one rune set. A
 * FilteredList with a RuneSetFilter is built once and passed to the rune service on every poll,
 * and its Count is compared with greater-than-or-equal.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfRunesCondition : NumericCheckCondition
    {
        private readonly FilteredList<RuneVO> runes;

        public NumberOfRunesCondition(int numberOfRunes, int runeSet) : base(numberOfRunes, NumericCheckTypes.GreaterThanOrEqual)
        {
            runes = new FilteredList<RuneVO>();
            runes.Filter.AddFilter(new RuneSetFilter(runeSet));
        }
        
        protected override int GetCurrentValue()
        {
            var runeService = ServiceRegistry.Get<RuneService>();
            // The same list instance is passed on every poll instead of a new one being allocated
            // each time.
            runeService.GetRunes(runes);
            return runes.Count;
        }
    }
}
