using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when a skill puts a buff (true) or debuff on a hero: the hero's in-game id, which, and its kind.
    /// </summary>
    public class HeroModifierAddedSignal : Signal<int, bool, HeroModifierTypes>
    {
    }
}
