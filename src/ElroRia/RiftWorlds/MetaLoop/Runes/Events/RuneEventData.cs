using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Runes.Events
{
    /// <summary>
    /// The rune a drag or tap carries, and whether it comes from a hero's slot. Made without an event
    /// system, as the game's other drag data.
    /// </summary>
    public class RuneEventData : BaseEventData
    {
        public RuneEventData(RuneVO rune, bool isEquipped)
            : base(null)
        {
            Rune = rune;
            IsEquipped = isEquipped;
        }

        public RuneVO Rune { get; private set; }

        public bool IsEquipped { get; private set; }
    }
}
