using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Takes a hero out of the upgrade screen's food slots, by hero id.
    /// </summary>
    public class RemoveFoodHeroSignal : Signal<long>
    {
    }
}
