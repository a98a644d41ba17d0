using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Empties the upgrade screen's food slots.
    /// </summary>
    public class ClearFoodHeroesSignal : Signal
    {
    }
}
