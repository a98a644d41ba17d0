using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// Sorts the player's heroes. LevelAndRank puts higher levels first, then more stars, then the
    /// lower hero id.
    /// </summary>
    public class HeroSortService
    {
        /// <summary>
        /// A team's heroes, the leader first and the others sorted.
        /// </summary>
        public InternalList<HeroVO> GetCurrentPlayerTeamHeroesSorted(int teamId, SortModes sortMode)
        {
            InternalList<HeroVO> result = new InternalList<HeroVO>();
            TeamVO team = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamId);
            if (team == null)
            {
                return result;
            }

            HeroService heroService = ServiceRegistry.Get<HeroService>();
            HeroVO leader = null;
            foreach (long heroId in team.HeroIds)
            {
                HeroVO hero = heroService.GetCurrentPlayerHero(heroId);
                if (hero == null)
                {
                    continue;
                }
                if (hero.Id == team.LeaderId)
                {
                    leader = hero;
                }
                else
                {
                    result.Add(hero);
                }
            }

            result.Sort((a, b) => Compare(a, b, sortMode));
            if (leader != null)
            {
                result.Insert(0, leader);
            }
            return result;
        }

        private static int Compare(HeroVO a, HeroVO b, SortModes sortMode)
        {
            int order = sortMode == SortModes.LevelAndRank ? b.Level.CompareTo(a.Level) : 0;
            if (order == 0)
            {
                order = b.StarValue.CompareTo(a.StarValue);
            }
            return order != 0 ? order : a.Id.CompareTo(b.Id);
        }
    }
}
