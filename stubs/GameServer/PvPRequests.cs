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
    /// slots' chests into a free slot (none when the slots are full) and the point events' points. The
    /// boards rank the players with a standing: the weekly global board all of them by points, the weekly
    /// league board those of the player's league, the daily board those who won points that day by those
    /// points. A player without a standing has no league and -1 points until the first match, which
    /// starts from none. The caller holds the store's SyncRoot.
    /// </summary>
    public class PvPRequests
    {
        /// <summary>
        /// The client's PvPLeaderBoardType value of the weekly league board.
        /// </summary>
        private const int LeagueBoard = 3;

        /// <summary>
        /// The client's PvPLeaderBoardType value of the daily board.
        /// </summary>
        private const int DailyBoard = 1;

        private const long SecondsPerDay = 86400;

        public const string BattleWonCondition = "PVP_BATTLE_WON";

        private readonly PlayerStore store;
        private readonly GameBalancing balancing;
        private readonly ChestRequests chestRequests;
        private readonly EventRequests eventRequests;
        private readonly Random random;

        public PvPRequests(PlayerStore store, GameBalancing balancing, ChestRequests chestRequests, EventRequests eventRequests, Random random)
        {
            this.store = store;
            this.balancing = balancing;
            this.chestRequests = chestRequests;
            this.eventRequests = eventRequests;
            this.random = random;
        }

        /// <summary>
        /// The player's rank for the player's data: league and points.
        /// </summary>
        public Dictionary<string, object> GetRank(PlayerRecord player)
        {
            return Rank(player, 0, Points);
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

            Dictionary<string, object> oldRank = Rank(player, 0, Points);
            ApplyResult(player, won, now);
            ApplyResult(opponent, !won, now);
            foreach (PlayerRecord ranked in new[] { player, opponent })
            {
                int place = Ranked(Points).IndexOf(ranked) + 1;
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
                eventRequests.AddPoints(player, BattleWonCondition, now);
            }
            return new Dictionary<string, object>
            {
                { "oldRank", oldRank },
                { "newRank", Rank(player, 0, Points) },
                { "chest", chest },
                { "chests", chestRequests.Chests(player, now) }
            };
        }

        /// <summary>
        /// A board by the client's PvPLeaderBoardType value: its ranks, the player's rank on it and the
        /// player's record.
        /// </summary>
        public object GetLeaderboard(PlayerRecord player, JsonElement data, long now)
        {
            int board = data.GetProperty("board").GetInt32();
            string league = board == LeagueBoard ? League(Points(player)) : null;
            Func<PlayerRecord, int> points = board == DailyBoard ? (Func<PlayerRecord, int>)(p => PointsWonOn(p, now / SecondsPerDay)) : Points;
            List<PlayerRecord> ranked = Ranked(points).Where(p => (league == null || p.PvP.League == league) && (board != DailyBoard || points(p) > 0)).ToList();
            return new Dictionary<string, object>
            {
                { "ranks", ranked.Select(p => Rank(p, ranked.IndexOf(p) + 1, points)).ToList() },
                { "playerRank", Rank(player, ranked.IndexOf(player) + 1, points) },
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

        private void ApplyResult(PlayerRecord player, bool won, long now)
        {
            PvPRecord record = Standing(player);
            if (won)
            {
                record.DayPoints = PointsWonOn(player, now / SecondsPerDay) + balancing.PvPPointsForWin;
                record.Day = now / SecondsPerDay;
            }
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
        /// The players with a standing, by the points given, the most first.
        /// </summary>
        private List<PlayerRecord> Ranked(Func<PlayerRecord, int> points)
        {
            return store.Players.Where(p => p.PvP != null).OrderByDescending(points).ThenBy(p => p.Id).ToList();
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

        /// <summary>
        /// The points a player won on a day (days since 1970, UTC).
        /// </summary>
        private static int PointsWonOn(PlayerRecord player, long day)
        {
            return player.PvP == null || player.PvP.Day != day ? 0 : player.PvP.DayPoints;
        }

        private static TeamRecord PvPTeam(PlayerRecord player)
        {
            return player.Teams == null ? null : player.Teams.FirstOrDefault(t => t.TeamType == "PvP" && t.HeroIds.Count > 0);
        }

        /// <summary>
        /// A player's rank as the client reads it (PvPRankVO), at a place on a board (0 for none) with the
        /// board's points.
        /// </summary>
        private static Dictionary<string, object> Rank(PlayerRecord player, int place, Func<PlayerRecord, int> points)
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
                { "amount", player.PvP == null ? -1 : points(player) }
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
