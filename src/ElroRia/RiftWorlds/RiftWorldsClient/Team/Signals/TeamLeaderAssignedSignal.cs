using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals
{
    /// <summary>
    /// Raised when a team's grid shows its leader, with the team id and the leader's hero id (-1 for none).
    /// </summary>
    public class TeamLeaderAssignedSignal : Signal<int, long>
    {
    }
}
