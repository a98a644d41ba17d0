// Stand-in for the game server: the requests of PvP: matchmaking, a match's end, the leaderboards and
// a player's record.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Runs the players' PvP matches by the game's PvP balancing. Matchmaking (from the PvP gate's level,
    /// with a PvP team that has heroes and the energy a match costs) spends the energy and picks, among
    /// the other players whose PvP team has heroes and whose points lie within the matchmaking range of
    /// the player's, the one nearest the player's points. A match's end applies its result to both
    /// players: the winner gains the points of a win, the loser loses those of a loss (down to none),
    /// and each one's league follows the points. The player gets a crown point for each of the
    /// opponent's heroes defeated (none while the crown chest cools down), and for a win a chest of the
    /// slots' chests into a free slot (none when the slots are full). The boards rank the players with a
    /// standing by points: the daily and the weekly global board all of them, the weekly league board
    /// those of the player's league. A player without a standing has no league and -1 points until the
    /// first match, which starts from none. The caller holds the store's SyncRoot.
    /// </summary>
    public class PvPRequests
    {
        /// <summary>
        /// The client's PvPLeaderBoardType value of the weekly league board.
        /// </summary>
        private const int LeagueBoard = 3;

        private readonly PlayerStore store;
        private readonly GameBalancing balancing;
        private readonly ChestRequests chestRequests;
        private readonly Random random;

        public PvPRequests(PlayerStore store, GameBalancing balancing, ChestRequests chestRequests, Random random)
        {
            this.store = store;
            this.balancing = balancing;
            this.chestRequests = chestRequests;
            this.random = random;
        }

        /// <summary>
        /// The player's rank for the player's data: league and points.
        /// </summary>
        public Dictionary<string, object> GetRank(PlayerRecord player)
        {
            return Rank(player, 0);
        }

        /// <summary>
        /// Finds the player an opponent and spends the match's energy. Answers with the opponent's id,
        /// name, PvP team and its heroes, and the player's currencies.
        /// </summary>
        public object FindOpponent(PlayerRecord player)
        {
            if (player.Profile.Level < balancing.PvPUnlockLevel)
            {
                throw new RequestRefusedException("PvP opens at level " + balancing.PvPUnlockLevel + ", the player is level " + player.Profile.Level);
            }
            if (PvPTeam(player) == null)
            {
                throw new RequestRefusedException("the PvP team has no heroes to fight with");
            }
            int energy;
            player.Currencies.TryGetValue("PvP_ENERGY", out energy);
            if (energy < balancing.PvPRequiredEnergy)
            {
                throw new RequestRefusedException("not enough PvP energy: " + balancing.PvPRequiredEnergy + " needed, " + energy + " owned");
            }

            int points = Points(player);
            PlayerRecord opponent = store.Players
                .Where(p => p != player && PvPTeam(p) != null && Math.Abs(Points(p) - points) <= balancing.PvPMatchmakingRange)
                .OrderBy(p => Math.Abs(Points(p) - points)).ThenBy(p => p.Id)
                .FirstOrDefault();
            if (opponent == null)
            {
                throw new RequestRefusedException("no opponent within " + balancing.PvPMatchmakingRange + " points of " + points);
            }

            player.Currencies["PvP_ENERGY"] = energy - balancing.PvPRequiredEnergy;
            Standing(player).OpponentId = opponent.Id;
            TeamRecord team = PvPTeam(opponent);
            return new Dictionary<string, object>
            {
                { "opponentId", opponent.Id },
                { "opponentName", opponent.Profile.Name },
                { "opponentTeam", team },
                { "opponentHeroes", opponent.Heroes.Where(h => team.HeroIds.Contains(h.Id)).ToList() },
                { "currencies", player.Currencies }
            };
        }

        /// <summary>
        /// Ends the match started with its result and the opponent's heroes defeated, and applies it to
        /// both players. Answers with the player's rank before and after, the chest won (null for none)
        /// and the player's chests.
        /// </summary>
        public object EndMatch(PlayerRecord player, JsonElement data, long now)
        {
            bool won = data.GetProperty("won").GetBoolean();
            int heroesDefeated = data.GetProperty("heroesDefeated").GetInt32();
            PvPRecord standing = player.PvP;
            if (standing == null || standing.OpponentId == 0)
            {
                throw new RequestRefusedException("no PvP match was started");
            }
            PlayerRecord opponent = store.Players.First(p => p.Id == standing.OpponentId);
            standing.OpponentId = 0;

            Dictionary<string, object> oldRank = Rank(player, 0);
            ApplyResult(player, won);
            ApplyResult(opponent, !won);
            foreach (PlayerRecord ranked in new[] { player, opponent })
            {
                int place = Ranked().IndexOf(ranked) + 1;
                PvPRecord record = Standing(ranked);
                record.HighestRank = record.HighestRank == 0 ? place : Math.Min(record.HighestRank, place);
            }

            CrownChestRecord crown = chestRequests.Chests(player, now).CrownChest;
            crown.DeltaCrownPoints = crown.CooldownEndTime == 0 ? heroesDefeated : 0;
            crown.CrownPoints += crown.DeltaCrownPoints;
            ChestRecord chest = null;
            if (won)
            {
                List<int> chests = balancing.GetSlotChestIds();
                chest = ChestRequests.AddChest(player, balancing, chests[random.Next(chests.Count)]);
            }
            return new Dictionary<string, object>
            {
                { "oldRank", oldRank },
                { "newRank", Rank(player, 0) },
                { "chest", chest },
                { "chests", chestRequests.Chests(player, now) }
            };
        }

        /// <summary>
        /// A board by the client's PvPLeaderBoardType value: its ranks, the player's rank on it and the
        /// player's record.
        /// </summary>
        public object GetLeaderboard(PlayerRecord player, JsonElement data)
        {
            int board = data.GetProperty("board").GetInt32();
            string league = board == LeagueBoard ? League(Points(player)) : null;
            List<PlayerRecord> ranked = Ranked().Where(p => league == null || p.PvP.League == league).ToList();
            return new Dictionary<string, object>
            {
                { "ranks", ranked.Select(p => Rank(p, ranked.IndexOf(p) + 1)).ToList() },
                { "playerRank", Rank(player, ranked.IndexOf(player) + 1) },
                { "record", Record(player) }
            };
        }

        /// <summary>
        /// The record of a player of an id.
        /// </summary>
        public object GetRecord(JsonElement data)
        {
            long playerId = data.GetProperty("playerId").GetInt64();
            PlayerRecord player = store.Players.FirstOrDefault(p => p.Id == playerId);
            if (player == null)
            {
                throw new RequestRefusedException("no player " + playerId);
            }
            return Record(player);
        }

        private void ApplyResult(PlayerRecord player, bool won)
        {
            PvPRecord record = Standing(player);
            record.Points = won ? record.Points + balancing.PvPPointsForWin : Math.Max(0, record.Points - balancing.PvPPointsForLoss);
            record.League = League(record.Points);
            record.WinCount += won ? 1 : 0;
            record.WinStreak = won ? record.WinStreak + 1 : 0;
            record.HighestStreak = Math.Max(record.HighestStreak, record.WinStreak);
        }

        /// <summary>
        /// The highest league the points reach.
        /// </summary>
        private string League(int points)
        {
            return balancing.PvPLeagues.Last(league => league.Value <= points).Key;
        }

        /// <summary>
        /// The players with a standing, by points, the most first.
        /// </summary>
        private List<PlayerRecord> Ranked()
        {
            return store.Players.Where(p => p.PvP != null).OrderByDescending(p => p.PvP.Points).ThenBy(p => p.Id).ToList();
        }

        private static PvPRecord Standing(PlayerRecord player)
        {
            if (player.PvP == null)
            {
                player.PvP = new PvPRecord();
            }
            return player.PvP;
        }

        private static int Points(PlayerRecord player)
        {
            return player.PvP == null ? 0 : player.PvP.Points;
        }

        private static TeamRecord PvPTeam(PlayerRecord player)
        {
            return player.Teams == null ? null : player.Teams.FirstOrDefault(t => t.TeamType == "PvP" && t.HeroIds.Count > 0);
        }

        /// <summary>
        /// A player's rank as the client reads it (PvPRankVO), at a place on a board (0 for none).
        /// </summary>
        private static Dictionary<string, object> Rank(PlayerRecord player, int place)
        {
            TeamRecord team = PvPTeam(player);
            HeroRecord leader = team == null ? null : player.Heroes.FirstOrDefault(h => h.Id == team.LeaderId);
            return new Dictionary<string, object>
            {
                { "playerId", player.Id },
                { "name", player.Profile.Name },
                { "leaderHeroConfigId", leader == null ? 0 : leader.ConfigId },
                { "rank", place },
                { "league", player.PvP == null ? "_NULL" : player.PvP.League },
                { "amount", player.PvP == null ? -1 : player.PvP.Points }
            };
        }

        private static Dictionary<string, object> Record(PlayerRecord player)
        {
            PvPRecord record = player.PvP ?? new PvPRecord();
            return new Dictionary<string, object>
            {
                { "highestRank", record.HighestRank },
                { "winCount", record.WinCount },
                { "winStreak", record.WinStreak },
                { "highestStreak", record.HighestStreak }
            };
        }
    }
}
