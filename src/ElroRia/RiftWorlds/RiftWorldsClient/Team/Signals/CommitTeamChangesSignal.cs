using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals
{
    /// <summary>
    /// Asks the server to save the teams' pending changes.
    /// </summary>
    public class CommitTeamChangesSignal : Signal
    {
    }
}
