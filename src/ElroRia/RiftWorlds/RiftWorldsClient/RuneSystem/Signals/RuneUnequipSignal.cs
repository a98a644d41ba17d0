using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Asks the server to take a rune off a hero, by hero id and rune id.
    /// </summary>
    public class RuneUnequipSignal : Signal<long, int>
    {
    }
}
