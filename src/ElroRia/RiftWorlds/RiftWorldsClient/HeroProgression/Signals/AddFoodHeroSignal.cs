using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Puts a hero into a food slot of the upgrade screen, by hero id and slot (-1 for the first free one).
    /// </summary>
    public class AddFoodHeroSignal : Signal<long, int>
    {
    }
}
