using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Service
{
    /// <summary>
    /// The player's teams as the server last sent them, in the server's order.
    /// </summary>
    public class TeamService
    {
        private readonly List<TeamVO> teams = new List<TeamVO>();

        public void SetTeams(IList<TeamVO> newTeams)
        {
            teams.Clear();
            teams.AddRange(newTeams);
        }

        /// <summary>
        /// The team of an id; null for an id the player has no team of.
        /// </summary>
        public TeamVO GetCurrentPlayerTeam(int teamId)
        {
            return teams.Find(team => team.Id == teamId);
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
    }
}
