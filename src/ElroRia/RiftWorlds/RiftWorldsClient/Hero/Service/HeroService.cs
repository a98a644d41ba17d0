using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// The player's heroes as the server last sent them, by hero id. From its creation on it sends the
    /// favourite marks HeroSetFavoriteRequestSignal asks for and raises HeroSetFavoriteReceivedSignal
    /// once the server has saved one.
    /// </summary>
    public class HeroService
    {
        private readonly Dictionary<long, HeroVO> heroes = new Dictionary<long, HeroVO>();
        private readonly Dictionary<long, Dictionary<long, HeroVO>> otherPlayersHeroes = new Dictionary<long, Dictionary<long, HeroVO>>();

        public HeroService()
        {
            SignalRegistry<long, bool>.Get<HeroSetFavoriteRequestSignal>().AddListener(SetFavorite);
        }

        public void SetHeroes(IList<HeroVO> newHeroes)
        {
            heroes.Clear();
            foreach (HeroVO hero in newHeroes)
            {
                heroes[hero.Id] = hero;
            }
        }

        /// <summary>
        /// Keeps a hero as the server sent it anew, with the runes it wears.
        /// </summary>
        public void UpdateHero(HeroVO hero)
        {
            HeroVO old;
            if (heroes.TryGetValue(hero.Id, out old))
            {
                hero.EquippedRunes = old.EquippedRunes;
            }
            heroes[hero.Id] = hero;
        }

        public void RemoveHeroes(IEnumerable<long> heroIds)
        {
            foreach (long heroId in heroIds)
            {
                heroes.Remove(heroId);
            }
        }

        /// <summary>
        /// The player's hero of an id; null for an id the player has no hero of.
        /// </summary>
        public HeroVO GetCurrentPlayerHero(long heroId)
        {
            HeroVO hero;
            heroes.TryGetValue(heroId, out hero);
            return hero;
        }

        /// <summary>
        /// The player's heroes of the ids, those the player has, in the ids' order.
        /// </summary>
        /// <summary>
        /// A hero of a player: the current player's, or another player's the server sent (a PvP
        /// opponent's); null for a hero the client does not know.
        /// </summary>
        public HeroVO GetPlayerHero(long playerId, long heroId)
        {
            if (playerId == ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id)
            {
                return GetCurrentPlayerHero(heroId);
            }
            Dictionary<long, HeroVO> playerHeroes;
            HeroVO hero = null;
            if (otherPlayersHeroes.TryGetValue(playerId, out playerHeroes))
            {
                playerHeroes.TryGetValue(heroId, out hero);
            }
            return hero;
        }

        /// <summary>
        /// Keeps another player's heroes as the server sends them, in place of those known before.
        /// </summary>
        public void SetPlayerHeroes(long playerId, IList<HeroVO> playerHeroes)
        {
            Dictionary<long, HeroVO> byId = new Dictionary<long, HeroVO>();
            foreach (HeroVO hero in playerHeroes)
            {
                byId[hero.Id] = hero;
            }
            otherPlayersHeroes[playerId] = byId;
        }

        public InternalList<HeroVO> GetCurrentPlayerHeroes(IEnumerable<long> heroIds)
        {
            InternalList<HeroVO> result = new InternalList<HeroVO>();
            foreach (long heroId in heroIds)
            {
                HeroVO hero = GetCurrentPlayerHero(heroId);
                if (hero != null)
                {
                    result.Add(hero);
                }
            }
            return result;
        }

        /// <summary>
        /// All the player's heroes, by id.
        /// </summary>
        public InternalList<HeroVO> GetCurrentPlayerHeroes()
        {
            List<long> ids = new List<long>(heroes.Keys);
            ids.Sort();
            return GetCurrentPlayerHeroes(ids);
        }

        public int GetCurrentPlayerHeroCollectionCount()
        {
            return heroes.Count;
        }

        /// <summary>
        /// The player's hero with the lowest id; null without heroes.
        /// </summary>
        public HeroVO GetFirstAvailableHero()
        {
            InternalList<HeroVO> all = GetCurrentPlayerHeroes();
            return all.Count > 0 ? all[0] : null;
        }

        public InternalList<HeroVO> GetPlayerTeamHeroes(int teamId)
        {
            TeamVO team = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(teamId);
            return team != null ? GetCurrentPlayerHeroes(team.HeroIds) : new InternalList<HeroVO>();
        }

        /// <summary>
        /// The id of the first of the player's teams the hero is in; -1 when it is in none.
        /// </summary>
        public int GetHeroTeamId(long heroId)
        {
            foreach (TeamVO team in ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeams())
            {
                if (team.HeroIds.Contains(heroId))
                {
                    return team.Id;
                }
            }
            return -1;
        }

        private void SetFavorite(long heroId, bool favorite)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "heroId", heroId }, { "favorite", favorite } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("heroFavorite", request, answer =>
            {
                // The saved mark goes into the hero the screens hold, as they read it again on the signal.
                GetCurrentPlayerHero(heroId).Favorite = RiftWorldsClientService.Read<HeroVO>(answer.GetProperty("hero")).Favorite;
                SignalRegistry.Get<HeroSetFavoriteReceivedSignal>().Dispatch();
            });
        }
    }
}
