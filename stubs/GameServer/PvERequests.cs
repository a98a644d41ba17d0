// Stand-in for the game server: the requests of the PvE battles: starting one and ending it.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Starts and ends the signed-in player's PvE battles by the game's battle, zone and player level
    /// balancing, and tells how far the player got in each battle. In each zone the player plays the
    /// battles in order: a battle opens once the one before it is won. An adventure world's first zone
    /// opens once the world before has its first battle won (the first world's is open: the initial
    /// tutorial's second battle is the second world's first), and each further zone of a world once the one
    /// before is won. The daily dungeon has one zone a day, in turn. The
    /// caller holds the store's SyncRoot.
    /// </summary>
    public class PvERequests
    {
        public const string Locked = "LOCKED";

        /// <summary>
        /// A battle's state by the most stars won in it: none (open, not won yet), one, two or three.
        /// </summary>
        private static readonly string[] StateByStars = { "NotPlayed", "OneStar", "TwoStars", "ThreeStars" };

        public const string BattleWonCondition = "PVE_BATTLE_WON";

        private readonly GameBalancing balancing;
        private readonly HeroRequests heroRequests;
        private readonly EventRequests eventRequests;
        private readonly Random random;

        public PvERequests(GameBalancing balancing, HeroRequests heroRequests, EventRequests eventRequests, Random random)
        {
            this.balancing = balancing;
            this.heroRequests = heroRequests;
            this.eventRequests = eventRequests;
            this.random = random;
        }

        /// <summary>
        /// Each PvE battle's state for the player (the client's PvEBattleProgress name), by battle id.
        /// </summary>
        public Dictionary<int, string> GetProgress(PlayerRecord player)
        {
            Dictionary<int, string> states = new Dictionary<int, string>();
            bool worldOpen = true;
            foreach (List<List<int>> world in balancing.AdventureWorlds)
            {
                bool zoneOpen = worldOpen;
                for (int i = 0; i < world.Count; i++)
                {
                    AddZone(player, world[i], zoneOpen, states);
                    zoneOpen = IsWon(player, world[i]);
                }
                worldOpen = GetStars(player, world[0][0]) > 0;
            }
            foreach (List<int> zone in balancing.DungeonZones.Values)
            {
                AddZone(player, zone, true, states);
            }
            return states;
        }

        /// <summary>
        /// Today's daily dungeon zone and when it closes (the next midnight, UTC, in Unix seconds).
        /// </summary>
        public Dictionary<string, object> GetDungeon(long now)
        {
            List<int> zoneIds = new List<int>(balancing.DungeonZones.Keys);
            long day = now / 86400;
            return new Dictionary<string, object>
            {
                { "zoneId", zoneIds[(int)(day % zoneIds.Count)] },
                { "expirationTimestamp", (day + 1) * 86400 }
            };
        }

        /// <summary>
        /// Starts a battle the player has opened with one of the player's teams that has heroes: its
        /// energy is spent and the battle noted until its end. Answers with the player's currencies.
        /// </summary>
        public object StartBattle(PlayerRecord player, JsonElement data, long now)
        {
            int battleId = data.GetProperty("battleId").GetInt32();
            int teamId = data.GetProperty("teamId").GetInt32();
            GameBalancing.PvEBattle battle = balancing.GetPvEBattle(battleId);
            string state;
            if (!GetProgress(player).TryGetValue(battleId, out state))
            {
                throw new RequestRefusedException("battle " + battleId + " is in no zone");
            }
            if (state == Locked)
            {
                throw new RequestRefusedException("battle " + battleId + " is locked");
            }
            foreach (KeyValuePair<int, List<int>> zone in balancing.DungeonZones)
            {
                if (zone.Value.Contains(battleId) && zone.Key != (int)GetDungeon(now)["zoneId"])
                {
                    throw new RequestRefusedException("battle " + battleId + " is not in today's dungeon");
                }
            }
            TeamRecord team = player.Teams.Find(t => t.Id == teamId);
            if (team == null || team.HeroIds.Count == 0)
            {
                throw new RequestRefusedException("team " + teamId + " has no heroes to fight with");
            }
            int energy;
            player.Currencies.TryGetValue("PvE_ENERGY", out energy);
            if (energy < battle.RequiredEnergy)
            {
                throw new RequestRefusedException("not enough energy: " + battle.RequiredEnergy + " needed, " + energy + " owned");
            }

            player.Currencies["PvE_ENERGY"] = energy - battle.RequiredEnergy;
            player.PvEBattle = new PvEBattleRecord { BattleId = battleId, TeamId = teamId };
            return new Dictionary<string, object> { { "currencies", player.Currencies } };
        }

        /// <summary>
        /// Ends the battle started with its result: won with one to three stars, or lost with none. A win
        /// keeps the most stars won, grants the battle's reward, gives the player and each hero of the team
        /// the battle's XP (a player level reached grants its reward), the point events' points and counts for
        /// the quests that count won battles (WIN_BATTLES_X).
        /// Answers with the result, what was granted, the player's profile, heroes of the team,
        /// currencies, tickets and progress.
        /// </summary>
        public object EndBattle(PlayerRecord player, JsonElement data, long now)
        {
            PvEBattleRecord started = player.PvEBattle;
            int battleId = data.GetProperty("battleId").GetInt32();
            bool won = data.GetProperty("won").GetBoolean();
            int stars = data.GetProperty("stars").GetInt32();
            if (started == null)
            {
                throw new RequestRefusedException("no PvE battle was started");
            }
            if (started.BattleId != battleId)
            {
                throw new RequestRefusedException("a result of battle " + battleId + ", but battle " + started.BattleId + " was started");
            }
            if (won ? stars < 1 || stars >= StateByStars.Length : stars != 0)
            {
                throw new RequestRefusedException("a won battle has 1 to 3 stars and a lost one none, not " + stars);
            }
            player.PvEBattle = null;

            Dictionary<string, object> answer = new Dictionary<string, object> { { "won", won }, { "stars", stars } };
            List<HeroRecord> heroes = new List<HeroRecord>();
            if (won)
            {
                GameBalancing.PvEBattle battle = balancing.GetPvEBattle(battleId);
                if (player.PvEStars == null)
                {
                    player.PvEStars = new Dictionary<int, int>();
                }
                player.PvEStars[battleId] = Math.Max(stars, GetStars(player, battleId));
                answer["reward"] = PlayerRewards.Grant(player, balancing.GetReward(battle.RewardId), balancing, random);
                answer["levelUpReward"] = AddPlayerXp(player, battle.PlayerXp);
                answer["playerXp"] = battle.PlayerXp;

                TeamRecord team = player.Teams.Find(t => t.Id == started.TeamId);
                foreach (long heroId in team != null ? team.HeroIds : new List<long>())
                {
                    HeroRecord hero = player.Heroes.Find(h => h.Id == heroId);
                    if (hero != null)
                    {
                        heroRequests.AddXp(hero, battle.HeroXp);
                        heroes.Add(hero);
                    }
                }
                answer["heroXp"] = battle.HeroXp;
                eventRequests.AddPoints(player, BattleWonCondition, now);
                QuestRequests.Count(player, balancing, "WIN_BATTLES_X", 1);
            }
            answer["heroes"] = heroes;
            answer["profile"] = new Dictionary<string, object> { { "level", player.Profile.Level }, { "xp", player.Profile.Xp } };
            answer["currencies"] = player.Currencies;
            answer["tickets"] = ShopRequests.Tickets(player);
            answer["pveProgress"] = GetProgress(player);
            return answer;
        }

        /// <summary>
        /// Adds XP to the player's, level by level up to the last level; grants each level reached its
        /// reward. Answers the parts granted for the levels reached, or null for none.
        /// </summary>
        private List<RewardPartRecord> AddPlayerXp(PlayerRecord player, int xp)
        {
            List<RewardPartRecord> granted = null;
            PlayerProfile profile = player.Profile;
            profile.Xp += xp;
            GameBalancing.PlayerLevel level = balancing.GetPlayerLevel(profile.Level);
            GameBalancing.PlayerLevel next = balancing.GetPlayerLevel(profile.Level + 1);
            while (level != null && next != null && profile.Xp >= level.XpForNextLevel)
            {
                profile.Xp -= level.XpForNextLevel;
                profile.Level++;
                granted = granted ?? new List<RewardPartRecord>();
                granted.AddRange(PlayerRewards.Grant(player, balancing.GetReward(next.RewardId), balancing, random));
                level = next;
                next = balancing.GetPlayerLevel(profile.Level + 1);
            }
            return granted;
        }

        /// <summary>
        /// Adds the states of a zone's battles: a won one by its stars; while the zone is open, the first
        /// not won is open; the others are locked.
        /// </summary>
        private void AddZone(PlayerRecord player, List<int> zone, bool open, Dictionary<int, string> states)
        {
            bool previousWon = open;
            foreach (int battleId in zone)
            {
                int stars = GetStars(player, battleId);
                states[battleId] = stars > 0 ? StateByStars[stars] : previousWon ? StateByStars[0] : Locked;
                previousWon = stars > 0;
            }
        }

        private bool IsWon(PlayerRecord player, List<int> zone)
        {
            return zone.TrueForAll(battleId => GetStars(player, battleId) > 0);
        }

        private static int GetStars(PlayerRecord player, int battleId)
        {
            int stars = 0;
            if (player.PvEStars != null)
            {
                player.PvEStars.TryGetValue(battleId, out stars);
            }
            return stars;
        }
    }
}
