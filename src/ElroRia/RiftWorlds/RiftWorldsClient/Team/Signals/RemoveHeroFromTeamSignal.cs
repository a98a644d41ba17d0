using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals
{
    /// <summary>
    /// Takes a hero out of a team's pending changes, by team id and hero id.
    /// </summary>
    public class RemoveHeroFromTeamSignal : Signal<int, long>
    {
    }
}
