using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Chooses the hero the upgrade screen upgrades, by hero id.
    /// </summary>
    public class SetUpgradeHeroSignal : Signal<long>
    {
    }
}
