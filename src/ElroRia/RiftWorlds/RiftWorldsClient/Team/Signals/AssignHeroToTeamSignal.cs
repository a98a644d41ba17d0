using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals
{
    /// <summary>
    /// Puts a hero into a team's pending changes, by team id and hero id.
    /// </summary>
    public class AssignHeroToTeamSignal : Signal<int, long>
    {
    }
}
