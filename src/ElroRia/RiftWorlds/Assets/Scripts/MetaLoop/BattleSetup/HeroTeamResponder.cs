/*
 * Applies hero-grid edits to one team's pending changes in TeamPendingChangesService, either by
 * dispatching team signals or by reassigning the leader directly. Replacement validates first,
 * showing a red message box and returning false when the team is full or the hero cannot join. If
 * it passes, leadership moves where needed and the assign signal is dispatched. Hero data and the
 * leader are read back from the same pending team, so they reflect whatever pending edits the
 * service holds.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.BattleSetup
{
	public class HeroTeamResponder : IHeroGridResponder
	{
		private readonly int teamId;

		public HeroTeamResponder(int team)
		{
			this.teamId = team;
		}

		public int TeamId {
			get {
				return teamId;
			}
		}

		public void RemoveHero(long heroId)
		{
			var removeHeroFromTeamSignal = SignalRegistry<int, long>.Get<RemoveHeroFromTeamSignal>();
			removeHeroFromTeamSignal.Dispatch(teamId, heroId);
		}

		public bool TryReplaceHero(long heroToReplace, long withHero)
		{
			var teamPendingChangesService = ServiceRegistry.Get<TeamPendingChangesService>();
			bool wasLeader = false;
			
			// -1 means the drop landed on no hero, so there is no leadership to pass on.
			if(heroToReplace != -1)
			{
				wasLeader = teamPendingChangesService.GetOrAddTeam(teamId).LeaderId == heroToReplace;
			}
			
			// This check runs before the hero-type rule, so a full team shows only the full-team
			// message. It fires whenever IsTeamFull is true, whatever heroToReplace is.
			if (teamPendingChangesService.IsTeamFull(teamId))
			{
				var message = new MessageBoxContext(
					MessageBoxTypes.OK,
					MessageBoxAppearances.Red,
					"messagebox_title_information",
					global::Core.Localization.Localize.Text("teamsetup_error_teamisfull"));
				var openPopupSignal = SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>();
				openPopupSignal.Dispatch(PopupNames.MessageBox, message);
				return false;
			}
			

			if (!teamPendingChangesService.CheckIfHeroCanBeAddedToTeam(teamId, withHero))
			{
				var message = new MessageBoxContext(
					MessageBoxTypes.OK,
					MessageBoxAppearances.Red,
					"popup_error",
					global::Core.Localization.Localize.Text("teamsetup_error_twoheroesofsametype"));
				var openPopupSignal = SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>();
				openPopupSignal.Dispatch(PopupNames.MessageBox, message);
				return false;
			}

			var teamData = teamPendingChangesService.GetOrAddTeam(teamId);
			// HeroIds is read before the assign signal goes out, so a Count of 0 means withHero is
			// the first member. Example: with leader 7, dropping hero 12 onto 7 gives wasLeader
			// true, so 12 is made leader before the signal adds it.
			if (teamData.HeroIds.Count == 0 || wasLeader)
			{
				teamPendingChangesService.AssignLeaderForTeam(teamId, withHero);
			}

			var assignHeroToTeamSignal = SignalRegistry<int, long>.Get<AssignHeroToTeamSignal>();
			assignHeroToTeamSignal.Dispatch(teamId, withHero);
			return true;
		}

		/// <summary>
		/// Only moves leadership: if withHero is already in the team and heroToReplace was its
		/// leader, withHero becomes leader. No signal is dispatched and membership is left
		/// unchanged.
		/// </summary>
		public void RepositionHeroes(long heroToReplace, long withHero)
		{
			var teamPendingChangesService = ServiceRegistry.Get<TeamPendingChangesService>();
			
			bool wasLeader = false;
			
			if(heroToReplace != -1)
			{
				wasLeader = teamPendingChangesService.GetOrAddTeam(teamId).LeaderId == heroToReplace;
			}

			bool wasTeamMember = teamPendingChangesService.IsHeroInTeam(teamId, withHero);
			if (wasTeamMember)
			{
				if (wasLeader)
				{
					teamPendingChangesService.AssignLeaderForTeam(teamId, withHero);
				}
			}
		}

		public InternalList<HeroVO> GetHeroData()
		{
			var teamPendingChangesService = ServiceRegistry.Get<TeamPendingChangesService>();
			var team = teamPendingChangesService.GetOrAddTeam(teamId);
			var heroIds = team.HeroIds;
			var playerHeroes = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroes(heroIds);
			// Always sorted by rarity, whatever the inventory's sort mode, with the team's leader
			// id passed to the sort.
			var sortedHeroVOs = ServiceRegistry.Get<HeroSortService>().SortHeroesWithLeader(SortModes.Rarity, playerHeroes, team.LeaderId);
			return sortedHeroVOs;
		}

		public HeroVO GetLeaderHero()
		{
			var team = ServiceRegistry.Get<TeamPendingChangesService>().GetOrAddTeam(teamId);
			// -1 stands for no leader; in that case null is returned without asking HeroService.
			var leaderHeroId = (long?)team.LeaderId ?? -1;
			if(leaderHeroId == -1)
			{
				return null;
			}

			var leader = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(leaderHeroId);
			return leader;
		}
	}
}
