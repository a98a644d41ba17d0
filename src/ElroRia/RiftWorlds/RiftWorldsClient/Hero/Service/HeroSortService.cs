using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// Sorts the player's heroes, by the sort mode the lists share and its direction. LevelAndRank puts
    /// higher levels first, then more stars; Rarity puts rarer heroes first, then more stars; ties keep
    /// the lower hero id first. Ascending turns the order around.
    /// </summary>
    public class HeroSortService
    {
        public HeroSortService()
        {
            SortMode = SortModes.LevelAndRank;
        }

        public SortModes SortMode { get; private set; }

        public bool IsAscending { get; private set; }

        public void SetNextSortMode()
        {
            SortMode = SortMode == SortModes.LevelAndRank ? SortModes.Rarity : SortModes.LevelAndRank;
        }

        public void SwitchSortingDirection()
        {
            IsAscending = !IsAscending;
        }

        /// <summary>
        /// The string id of the current sort mode's name: sorting_mode_ and the mode.
        /// </summary>
        public string GetLocaKeyForCurrentSortMode()
        {
            return "sorting_mode_" + SortMode;
        }

        /// <summary>
        /// A team's heroes, the leader first and the others sorted.
        /// </summary>
        public InternalList<HeroVO> GetCurrentPlayerTeamHeroesSorted(int teamId, SortModes sortMode = SortModes.LevelAndRank)
        {
            TeamVO team = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamId);
            if (team == null)
            {
                return new InternalList<HeroVO>();
            }
            return SortHeroesWithLeader(sortMode, ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroes(team.HeroIds), team.LeaderId);
        }

        /// <summary>
        /// The heroes sorted, the leader first.
        /// </summary>
        public InternalList<HeroVO> SortHeroesWithLeader(SortModes sortMode, IList<HeroVO> heroes, long leaderId)
        {
            InternalList<HeroVO> result = new InternalList<HeroVO>();
            HeroVO leader = null;
            foreach (HeroVO hero in heroes)
            {
                if (hero.Id == leaderId)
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

        public InternalList<HeroVO> GetCurrentPlayerHeroCollectionSorted(SortModes sortMode)
        {
            return GetCurrentPlayerHeroCollectionSortedExcluding(sortMode, new List<long>());
        }

        /// <summary>
        /// The player's heroes but the excluded ones, sorted by the mode in the current direction.
        /// </summary>
        public InternalList<HeroVO> GetCurrentPlayerHeroCollectionSortedExcluding(SortModes sortMode, List<long> excludedHeroIds)
        {
            InternalList<HeroVO> result = new InternalList<HeroVO>();
            foreach (HeroVO hero in ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroes())
            {
                if (!excludedHeroIds.Contains(hero.Id))
                {
                    result.Add(hero);
                }
            }
            result.Sort((a, b) => IsAscending ? Compare(b, a, sortMode) : Compare(a, b, sortMode));
            return result;
        }

        private static int Compare(HeroVO a, HeroVO b, SortModes sortMode)
        {
            int order = 0;
            if (sortMode == SortModes.LevelAndRank)
            {
                order = b.Level.CompareTo(a.Level);
            }
            else if (sortMode == SortModes.Rarity)
            {
                order = Rarity(b).CompareTo(Rarity(a));
            }
            if (order == 0)
            {
                order = b.StarValue.CompareTo(a.StarValue);
            }
            return order != 0 ? order : a.Id.CompareTo(b.Id);
        }

        private static Rarities Rarity(HeroVO hero)
        {
            return ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(hero.ConfigId).Balancing.Rarity;
        }
    }
}
