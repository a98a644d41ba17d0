using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Service
{
    /// <summary>
    /// The player's teams as the server last sent them, in the server's order. The active team is the
    /// battle team the player last chose, the first non-empty one until then.
    /// </summary>
    public class TeamService
    {
        private readonly InternalList<TeamVO> teams = new InternalList<TeamVO>();
        private int activeTeamId = -1;

        public void SetTeams(IList<TeamVO> newTeams)
        {
            teams.Clear();
            teams.AddRange(newTeams);
        }

        public InternalList<TeamVO> GetCurrentPlayerTeams()
        {
            return teams;
        }

        public InternalList<TeamVO> GetCurrentPlayerTeamsOfType(TeamTypes teamType)
        {
            InternalList<TeamVO> result = new InternalList<TeamVO>();
            result.AddRange(teams.FindAll(team => team.TeamType == teamType));
            return result;
        }

        /// <summary>
        /// The team of an id; null for an id the player has no team of.
        /// </summary>
        public TeamVO GetCurrentPlayerTeam(int teamId)
        {
            return teams.Find(team => team.Id == teamId);
        }

        public TeamVO GetCurrentPlayerPvPTeam()
        {
            return teams.Find(team => team.TeamType == TeamTypes.PvP);
        }

        public bool IsCurrentPlayerHeroInTeam(long heroId, int teamId)
        {
            TeamVO team = GetCurrentPlayerTeam(teamId);
            return team != null && team.HeroIds.Contains(heroId);
        }

        /// <summary>
        /// The id of the first team with a hero in it; the first team's when all are empty, -1 without
        /// teams.
        /// </summary>
        public int GetNonEmptyTeamId()
        {
            TeamVO team = teams.Find(candidate => candidate.HeroIds.Count > 0);
            if (team == null && teams.Count > 0)
            {
                team = teams[0];
            }
            return team != null ? team.Id : -1;
        }

        public void SetCurrentActiveTeam(int teamId)
        {
            activeTeamId = teamId;
        }

        public TeamVO GetCurrentActiveTeam()
        {
            return GetCurrentPlayerTeam(activeTeamId) ?? GetCurrentPlayerTeam(GetNonEmptyTeamId());
        }
    }
}
