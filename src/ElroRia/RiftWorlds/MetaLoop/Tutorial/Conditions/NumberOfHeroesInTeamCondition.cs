/*
 * Met when the current player's first team holds at least the required number of heroes. The
 * heroes are counted through the team pending-changes service rather than the team list itself.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfHeroesInTeamCondition : BaseTutorialCondition
    {
        private int requiredNumberOfHeroesInTeam;

        public NumberOfHeroesInTeamCondition(int requiredNumberOfHeroesInTeam)
        {
            this.requiredNumberOfHeroesInTeam = requiredNumberOfHeroesInTeam;
        }

        public override bool IsConditionFulfilled()
        {
            var teamService = ServiceRegistry.Get<TeamService>();
            var teams = teamService.GetCurrentPlayerTeams();

            // A player with no teams fails, and only teams[0] is ever checked.
            if (teams.Count >= 1)
            {
                var tPendingChangesService = ServiceRegistry.Get<TeamPendingChangesService>();
                // GetOrAddTeam, keyed by the first team's Id, returns the entry whose HeroIds are
                // counted.
                var team = tPendingChangesService.GetOrAddTeam(teams[0].Id);
                return (team.HeroIds.Count >= requiredNumberOfHeroesInTeam);
            }
            return false;
        }
    }
}
