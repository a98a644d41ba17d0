using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals
{
    /// <summary>
    /// Raised when the server has saved the teams.
    /// </summary>
    public class CommitTeamChangesSuccessSignal : Signal
    {
    }
}
