using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Model
{
    /// <summary>
    /// The team changes made on the team setup screen and not yet saved: copies of the player's teams
    /// that AssignHeroToTeamSignal and RemoveHeroFromTeamSignal change. A team holds at most MaxTeamSize
    /// heroes, no two of one hero configuration. CommitTeamChangesSignal sends the changed teams to the
    /// server; once it has saved them, TeamService holds them and CommitTeamChangesSuccessSignal is raised.
    /// Changes the server refuses (a battle team left without heroes) stay pending, and a message box
    /// tells the player. It listens from its creation on.
    /// </summary>
    public class TeamPendingChangesService
    {
        public const int MaxTeamSize = 5;

        private readonly Dictionary<int, TeamVO> pendingTeams = new Dictionary<int, TeamVO>();

        public TeamPendingChangesService()
        {
            SignalRegistry<int, long>.Get<AssignHeroToTeamSignal>().AddListener(AssignHero);
            SignalRegistry<int, long>.Get<RemoveHeroFromTeamSignal>().AddListener(RemoveHero);
            SignalRegistry.Get<CommitTeamChangesSignal>().AddListener(Commit);
        }

        /// <summary>
        /// The team's pending copy, made from the saved team (or empty) on first use.
        /// </summary>
        public TeamVO GetOrAddTeam(int teamId)
        {
            TeamVO team;
            if (!pendingTeams.TryGetValue(teamId, out team))
            {
                TeamVO saved = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamId);
                team = new TeamVO { Id = teamId };
                if (saved != null)
                {
                    team.TeamType = saved.TeamType;
                    team.HeroIds.AddRange(saved.HeroIds);
                    team.LeaderId = saved.LeaderId;
                }
                pendingTeams[teamId] = team;
            }
            return team;
        }

        public void AssignLeaderForTeam(int teamId, long heroId)
        {
            GetOrAddTeam(teamId).LeaderId = heroId;
        }

        public bool IsTeamFull(int teamId)
        {
            return GetOrAddTeam(teamId).HeroIds.Count >= MaxTeamSize;
        }

        public bool IsHeroInTeam(int teamId, long heroId)
        {
            return GetOrAddTeam(teamId).HeroIds.Contains(heroId);
        }

        /// <summary>
        /// Whether no hero of the team is of the same hero configuration.
        /// </summary>
        public bool CheckIfHeroCanBeAddedToTeam(int teamId, long heroId)
        {
            HeroService heroes = ServiceRegistry.Get<HeroService>();
            int configId = heroes.GetCurrentPlayerHero(heroId).ConfigId;
            foreach (long memberId in GetOrAddTeam(teamId).HeroIds)
            {
                if (memberId != heroId && heroes.GetCurrentPlayerHero(memberId).ConfigId == configId)
                {
                    return false;
                }
            }
            return true;
        }

        private void AssignHero(int teamId, long heroId)
        {
            TeamVO team = GetOrAddTeam(teamId);
            if (!team.HeroIds.Contains(heroId))
            {
                team.HeroIds.Add(heroId);
            }
        }

        /// <summary>
        /// The leader's place goes to the first hero left.
        /// </summary>
        private void RemoveHero(int teamId, long heroId)
        {
            TeamVO team = GetOrAddTeam(teamId);
            team.HeroIds.Remove(heroId);
            if (team.LeaderId == heroId)
            {
                team.LeaderId = team.HeroIds.Count > 0 ? team.HeroIds[0] : -1;
            }
        }

        private void Commit()
        {
            List<TeamVO> changed = new List<TeamVO>(pendingTeams.Values);
            List<Dictionary<string, object>> teams = changed.ConvertAll(team => new Dictionary<string, object>
            {
                { "id", team.Id }, { "heroIds", team.HeroIds }, { "leaderId", team.LeaderId }
            });
            ServiceRegistry.Get<RiftWorldsClientService>().Request("commitTeams", new Dictionary<string, object> { { "teams", teams } }, answer =>
            {
                pendingTeams.Clear();
                ServiceRegistry.Get<TeamService>().SetTeams(RiftWorldsClientService.Read<List<TeamVO>>(answer.GetProperty("teams")));
                SignalRegistry.Get<CommitTeamChangesSuccessSignal>().Dispatch();
            }, error =>
            {
                MessageBoxContext message = new MessageBoxContext(MessageBoxTypes.OK, MessageBoxAppearances.Red, "popup_error", "teamsetup_error_teamempty");
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.MessageBox, message);
            });
        }
    }
}
