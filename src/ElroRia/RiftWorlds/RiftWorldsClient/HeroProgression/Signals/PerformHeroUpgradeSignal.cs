using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Asks the server to power up or evolve the chosen hero with the chosen food heroes.
    /// </summary>
    public class PerformHeroUpgradeSignal : Signal
    {
    }
}
