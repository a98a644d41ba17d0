using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.TeamSetup
{
    /// <summary>
    /// Remembers the team tab and the hero last selected on the team setup screen; hero id -1 means
    /// none.
    /// </summary>
    public class TeamSetupRuntimeState : BaseRuntimeState
    {
        public int SelectedTeamTab { get; private set; }
        public long SelectedHeroId { get; private set; }

        public TeamSetupRuntimeState(int selectedTeamTab, long selectedHeroId)
        {
            SelectedTeamTab = selectedTeamTab;
            SelectedHeroId = selectedHeroId;
        }
    }
}
