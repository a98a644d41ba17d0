using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid
{
    /// <summary>
    /// Asks for a placed hero, by its id in the battle, to be taken off its team's grid.
    /// </summary>
    public class RemoveHeroSignal : Signal<int, Teams>
    {
    }
}
