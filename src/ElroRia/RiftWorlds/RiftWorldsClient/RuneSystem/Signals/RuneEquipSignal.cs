using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals
{
    /// <summary>
    /// Asks the server to equip a rune to a hero, by hero id and rune id.
    /// </summary>
    public class RuneEquipSignal : Signal<long, int>
    {
    }
}
