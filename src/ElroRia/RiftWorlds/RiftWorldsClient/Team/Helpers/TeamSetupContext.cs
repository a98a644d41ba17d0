using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Helpers
{
    /// <summary>
    /// Opens the team setup screen for one kind of team.
    /// </summary>
    public class TeamSetupContext : TransitionContext
    {
        public TeamSetupContext(TeamSetupTypes teamSetupType)
        {
            TeamSetupType = teamSetupType;
        }

        public TeamSetupTypes TeamSetupType { get; private set; }
    }
}
